/*
 * Names the four annotation kinds and the resize handles: None, eight compass directions, Start
 * and End.
 */
namespace CapIt.Services
{
    public enum AnnotationKind
    {
        Text,
        Arrow,
        BoxOutline,
        BoxSolid
    }

    public enum AnnotationResizeHandle
    {
        None,
        N,
        S,
        E,
        W,
        NE,
        NW,
        SE,
        SW,
        Start,
        End
    }
}
