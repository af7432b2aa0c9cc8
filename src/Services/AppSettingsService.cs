using System.IO;
using System.Text.Json;

namespace CapIt.Services
{
    public sealed class AppSettings
    {
        /// <summary>
        /// The AppTheme as a number (0 Lite, 1 Gray, 2 Dark); these defaults are used when no file
        /// exists or it fails to parse.
        /// </summary>
        public int Theme { get; set; }
        public bool LaunchAtStartup { get; set; }

        public AppTheme GetTheme() => (AppTheme)Theme;
    }

    /// <summary>
    /// Nothing in the program writes these settings; the user edits settings.json by hand.
    /// </summary>
    public static class AppSettingsService
    {
        public static string SettingsFilePath { get; } =
            Path.Combine(WindowSettingsService.SettingsDirectory, "settings.json");

        public static AppSettings Current { get; private set; } = new AppSettings();

        /// <summary>
        /// Any read or parse failure yields defaults, so a corrupt file never blocks startup.
        /// </summary>
        public static AppSettings Load()
        {
            try
            {
                Current = File.Exists(SettingsFilePath)
                    ? JsonSerializer.Deserialize<AppSettings>(File.ReadAllText(SettingsFilePath)) ?? new AppSettings()
                    : new AppSettings();
            }
            catch
            {
                Current = new AppSettings();
            }

            return Current;
        }
    }
}
