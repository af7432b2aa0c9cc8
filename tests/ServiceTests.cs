using CapIt.Services;
using System;
using System.IO;
using System.Runtime.CompilerServices;
using Xunit;

namespace CapIt.Tests
{
    internal static class TestDataFolder
    {
        /// <summary>
        /// On Linux the app's data folder follows XDG_CONFIG_HOME; pointing it at a fresh folder
        /// before any service is touched leaves a real user's settings as they were.
        /// </summary>
        [ModuleInitializer]
        internal static void Redirect()
        {
            var folder = Path.Combine(Path.GetTempPath(), "CapIt.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }
    }

    public class AppSettingsServiceTests
    {
        private static void Write(string? json)
        {
            Directory.CreateDirectory(WindowSettingsService.SettingsDirectory);
            File.Delete(AppSettingsService.SettingsFilePath);
            if (json != null) File.WriteAllText(AppSettingsService.SettingsFilePath, json);
        }

        [Fact]
        public void MissingFileGivesDefaults()
        {
            Write(null);
            var settings = AppSettingsService.Load();
            Assert.Equal(AppTheme.Lite, settings.GetTheme());
            Assert.False(settings.LaunchAtStartup);
        }

        [Fact]
        public void CorruptFileGivesDefaults()
        {
            Write("{\"Theme\": 2, \"LaunchAtStartup\": tru");
            var settings = AppSettingsService.Load();
            Assert.Equal(AppTheme.Lite, settings.GetTheme());
            Assert.False(settings.LaunchAtStartup);
            Assert.Same(settings, AppSettingsService.Current);
        }

        [Fact]
        public void ValidFileIsReadAndBecomesCurrent()
        {
            Write("{\"Theme\": 2, \"LaunchAtStartup\": true}");
            var settings = AppSettingsService.Load();
            Assert.Equal(AppTheme.Dark, AppSettingsService.Current.GetTheme());
            Assert.True(settings.LaunchAtStartup);
            Assert.Same(settings, AppSettingsService.Current);
        }
    }

    public class WindowSettingsServiceTests
    {
        [Fact]
        public void CorruptFileGivesDefaults()
        {
            Directory.CreateDirectory(WindowSettingsService.SettingsDirectory);
            File.WriteAllText(WindowSettingsService.SettingsFilePath, "not json");
            var settings = WindowSettingsService.Load();
            Assert.Equal(1100, settings.Width);
            Assert.Equal(540, settings.Height);
        }

        [Fact]
        public void SizeOnlyFileKeepsNaNPosition()
        {
            Directory.CreateDirectory(WindowSettingsService.SettingsDirectory);
            File.WriteAllText(WindowSettingsService.SettingsFilePath, "{\"Width\": 800, \"Height\": 600}");
            var settings = WindowSettingsService.Load();
            Assert.Equal(800, settings.Width);
            Assert.Equal(600, settings.Height);
            Assert.True(double.IsNaN(settings.Left) && double.IsNaN(settings.Top));
        }
    }

    public class StartupAndCapturesTests
    {
        [Fact]
        public void CapturesFolderIsCreatedInTheDataFolder()
        {
            GalleryService.EnsureDirectory();
            Assert.True(Directory.Exists(Path.Combine(WindowSettingsService.SettingsDirectory, "Captures")));
        }

        [Fact]
        public void StartupRegistrationFailureIsSwallowed()
        {
            // Linux has no registry, so this is the failure path that start-up must survive.
            StartupService.Apply(true);
        }
    }
}
