/*
 * Stores a WPF window's size, position and state as indented JSON in window.json under the user's
 * application-data folder, and restores them later. Load returns defaults whenever the file is
 * missing or unreadable. Save records the restore bounds of a maximized or minimized window. Apply
 * clamps the loaded values to the virtual screen before assigning them.
 */
using System;
using System.IO;
using System.Text.Json;
using System.Windows;

namespace CapIt.Services
{
    public sealed class WindowSettings
    {
        public double Width { get; set; } = 1100;
        public double Height { get; set; } = 540;
        /// <summary>
        /// NaN for Left and Top means no saved position, and Apply then leaves the window's startup
        /// location as it is.
        /// </summary>
        public double Left { get; set; } = double.NaN;
        public double Top { get; set; } = double.NaN;
        public string WindowState { get; set; } = "Normal";
    }

    public static class WindowSettingsService
    {
        private static readonly JsonSerializerOptions JsonOptions = new()
        {
            WriteIndented = true
        };

        public static string SettingsDirectory { get; } =
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "CapIt");

        public static string SettingsFilePath { get; } =
            Path.Combine(SettingsDirectory, "window.json");

        /// <summary>
        /// A missing file, invalid JSON or a JSON null document each yields fresh defaults instead
        /// of an exception.
        /// </summary>
        public static WindowSettings Load()
        {
            try
            {
                if (!File.Exists(SettingsFilePath))
                {
                    return new WindowSettings();
                }

                var json = File.ReadAllText(SettingsFilePath);
                return JsonSerializer.Deserialize<WindowSettings>(json) ?? new WindowSettings();
            }
            catch
            {
                return new WindowSettings();
            }
        }

        public static void Save(Window window)
        {
            // Errors from creating the folder, serializing or writing are swallowed, so Save never
            // throws to its caller.
            try
            {
                Directory.CreateDirectory(SettingsDirectory);
                var settings = new WindowSettings
                {
                    Width = window.Width,
                    Height = window.Height,
                    Left = window.Left,
                    Top = window.Top,
                    WindowState = window.WindowState.ToString()
                };

                // For a maximized or minimized window, size and position come from RestoreBounds,
                // while WindowState still records the current state.
                if (window.WindowState != WindowState.Normal)
                {
                    settings.Width = window.RestoreBounds.Width;
                    settings.Height = window.RestoreBounds.Height;
                    settings.Left = window.RestoreBounds.Left;
                    settings.Top = window.RestoreBounds.Top;
                }

                var json = JsonSerializer.Serialize(settings, JsonOptions);
                File.WriteAllText(SettingsFilePath, json);
            }
            catch
            {
            }
        }

        public static void Apply(Window window, WindowSettings settings)
        {
            // When MinWidth or MinHeight is unset, the floor is 320 by 240, and size is capped at
            // the virtual screen, so a saved width of 5000 on a 1920-wide virtual screen becomes
            // 1920.
            window.Width = Clamp(settings.Width, window.MinWidth > 0 ? window.MinWidth : 320, SystemParameters.VirtualScreenWidth);
            window.Height = Clamp(settings.Height, window.MinHeight > 0 ? window.MinHeight : 240, SystemParameters.VirtualScreenHeight);

            if (!double.IsNaN(settings.Left) && !double.IsNaN(settings.Top))
            {
                // Keeping Left and Top at least 80 units short of the far edges leaves part of the
                // window on screen; on a virtual screen from 0 to 1920, a saved Left of 2500
                // becomes 1840.
                var maxLeft = SystemParameters.VirtualScreenLeft + SystemParameters.VirtualScreenWidth - 80;
                var maxTop = SystemParameters.VirtualScreenTop + SystemParameters.VirtualScreenHeight - 80;

                window.WindowStartupLocation = WindowStartupLocation.Manual;
                window.Left = Clamp(settings.Left, SystemParameters.VirtualScreenLeft, maxLeft);
                window.Top = Clamp(settings.Top, SystemParameters.VirtualScreenTop, maxTop);
            }

            // A minimized state is never restored, and an unrecognized state string is ignored.
            if (Enum.TryParse<WindowState>(settings.WindowState, out var state) && state != WindowState.Minimized)
            {
                window.WindowState = state;
            }
        }

        private static double Clamp(double value, double min, double max)
        {
            // Math.Clamp throws when min exceeds max, so when the screen is smaller than the
            // minimum, min is returned instead.
            if (max < min) return min;
            return Math.Clamp(value, min, max);
        }
    }
}
