using System.IO;

namespace CapIt.Services
{
    public static class GalleryService
    {
        public static string CapturesDirectory { get; } =
            Path.Combine(WindowSettingsService.SettingsDirectory, "Captures");

        /// <summary>
        /// Errors reach the caller, which shows them.
        /// </summary>
        public static void EnsureDirectory()
        {
            Directory.CreateDirectory(CapturesDirectory);
        }
    }
}
