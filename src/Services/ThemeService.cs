/*
 * Switches the application's color theme by writing named brushes into the application-wide
 * resource dictionary. Apply picks one of three palette methods, and each palette calls Set once
 * per key; ApplyFromSettings passes the saved choice to Apply. All three palettes write the same
 * 23 keys, so each switch overwrites every brush the previous theme set.
 */
using System.Windows;
using System.Windows.Media;

namespace CapIt.Services
{
    /// <summary>
    /// Apply sends any value other than Dark or Gray to the light palette, including a number cast
    /// to AppTheme that is out of range.
    /// </summary>
    public enum AppTheme
    {
        Lite,
        Gray,
        Dark,
    }

    public static class ThemeService
    {
        /// <summary>
        /// Writes the palette for theme into Application.Current.Resources, or returns with no
        /// effect when there is no current Application.
        /// </summary>
        public static void Apply(AppTheme theme)
        {
            var app = Application.Current;
            if (app == null) return;

            var r = app.Resources;
            switch (theme)
            {
                case AppTheme.Dark: ApplyDark(r); break;
                case AppTheme.Gray: ApplyGray(r); break;
                default: ApplyLite(r); break;
            }
        }

        /// <summary>
        /// Reads the stored theme through AppSettingsService.Current.GetTheme and applies it, so
        /// the saved preference is restored in one call.
        /// </summary>
        public static void ApplyFromSettings()
        {
            Apply(AppSettingsService.Current.GetTheme());
        }

        /// <summary>
        /// Every key set here must also be set by ApplyGray and ApplyDark, because a key missing
        /// from one palette would keep the previous theme's brush after a switch.
        /// </summary>
        private static void ApplyLite(ResourceDictionary r)
        {
            Set(r, "WindowBackground", "#FFFFFFFF");
            Set(r, "HeaderBackground", "#FFF3F3F4");
            Set(r, "PanelBackground", "#FFF8F9FA");
            Set(r, "ViewerBackground", "#FFF0F0F0");
            Set(r, "CardBackground", "#FFFFFFFF");
            Set(r, "BorderColor", "#FFD1D1D1");
            Set(r, "DividerColor", "#FFE0E0E0");
            Set(r, "PrimaryText", "#FF333333");
            Set(r, "SecondaryText", "#FF666666");
            Set(r, "MutedText", "#FF8A8A8A");
            Set(r, "Accent", "#FF0078D4");
            Set(r, "AccentHover", "#FF106EBE");
            Set(r, "AccentPressed", "#FF005A9E");
            Set(r, "SecondaryButtonBg", "#FFFFFFFF");
            Set(r, "SecondaryButtonHover", "#FFF3F3F4");
            Set(r, "SecondaryButtonPressed", "#FFE5F1FB");
            Set(r, "SelectionBackground", "#FFE5F1FB");
            Set(r, "DisabledBackground", "#FFC8C8C8");
            Set(r, "DisabledText", "#FF8A8A8A");
            Set(r, "Danger", "#FFC42B1C");
            Set(r, "PreviewFrameBg", "#FFFFFFFF");
            Set(r, "IconButtonBg", "#FFFFFFFF");
            Set(r, "IconButtonHover", "#FFE5F1FB");
        }

        private static void ApplyGray(ResourceDictionary r)
        {
            Set(r, "WindowBackground", "#FF2F343A");
            Set(r, "HeaderBackground", "#FF3A4048");
            Set(r, "PanelBackground", "#FF353B42");
            Set(r, "ViewerBackground", "#FF2A2F35");
            Set(r, "CardBackground", "#FF3A4048");
            Set(r, "BorderColor", "#FF5A616A");
            Set(r, "DividerColor", "#FF4A515A");
            Set(r, "PrimaryText", "#FFE8EAED");
            Set(r, "SecondaryText", "#FFB8BDC4");
            Set(r, "MutedText", "#FF8E959E");
            Set(r, "Accent", "#FF4AA3DF");
            Set(r, "AccentHover", "#FF5BB0E8");
            Set(r, "AccentPressed", "#FF3A8FC4");
            Set(r, "SecondaryButtonBg", "#FF3A4048");
            Set(r, "SecondaryButtonHover", "#FF454C55");
            Set(r, "SecondaryButtonPressed", "#FF2F4A60");
            Set(r, "SelectionBackground", "#FF2F5573");
            Set(r, "DisabledBackground", "#FF4A515A");
            Set(r, "DisabledText", "#FF7A828C");
            Set(r, "Danger", "#FFE57373");
            Set(r, "PreviewFrameBg", "#FF252A30");
            Set(r, "IconButtonBg", "#FF3A4048");
            Set(r, "IconButtonHover", "#FF2F5573");
        }

        /// <summary>
        /// Accent, AccentHover and AccentPressed use the same values as in ApplyLite.
        /// </summary>
        private static void ApplyDark(ResourceDictionary r)
        {
            Set(r, "WindowBackground", "#FF1E1E1E");
            Set(r, "HeaderBackground", "#FF2D2D2D");
            Set(r, "PanelBackground", "#FF252526");
            Set(r, "ViewerBackground", "#FF1A1A1A");
            Set(r, "CardBackground", "#FF2D2D2D");
            Set(r, "BorderColor", "#FF3F3F46");
            Set(r, "DividerColor", "#FF3F3F46");
            Set(r, "PrimaryText", "#FFF3F3F3");
            Set(r, "SecondaryText", "#FFB0B0B0");
            Set(r, "MutedText", "#FF8A8A8A");
            Set(r, "Accent", "#FF0078D4");
            Set(r, "AccentHover", "#FF106EBE");
            Set(r, "AccentPressed", "#FF005A9E");
            Set(r, "SecondaryButtonBg", "#FF2D2D2D");
            Set(r, "SecondaryButtonHover", "#FF3A3A3A");
            Set(r, "SecondaryButtonPressed", "#FF1F3A54");
            Set(r, "SelectionBackground", "#FF094771");
            Set(r, "DisabledBackground", "#FF3A3A3A");
            Set(r, "DisabledText", "#FF6E6E6E");
            Set(r, "Danger", "#FFFF6B6B");
            Set(r, "PreviewFrameBg", "#FF111111");
            Set(r, "IconButtonBg", "#FF2D2D2D");
            Set(r, "IconButtonHover", "#FF094771");
        }

        /// <summary>
        /// Converts a "#AARRGGBB" string with BrushConverter and stores the brush under key,
        /// replacing any existing entry; an unparsable string throws from ConvertFrom and stops the
        /// remaining Set calls of that palette.
        /// </summary>
        private static void Set(ResourceDictionary r, string key, string hex)
        {
            r[key] = new BrushConverter().ConvertFrom(hex);
        }
    }
}
