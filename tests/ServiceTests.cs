/*
 * Tests for the settings loaders, the captures folder and startup registration, all run against a
 * throwaway data folder. The module initializer sets XDG_CONFIG_HOME before any test touches a
 * service. Each LoadFrom helper shapes the settings file and then calls Load, so the tests check
 * both the returned object and what Load leaves behind.
 */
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
            // The "N" format gives 32 hex digits with no dashes, so each test run gets its own
            // folder.
            var folder = Path.Combine(Path.GetTempPath(), "CapIt.Tests." + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // This changes only this process's environment. It has to run first because
            // SettingsFilePath is fixed by a static initializer the first time the service class
            // is used.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", folder);
        }
    }

    public class AppSettingsServiceTests
    {
        private static AppSettings LoadFrom(string? json)
        {
            Directory.CreateDirectory(WindowSettingsService.SettingsDirectory);
            // The file is deleted first so that a null json really means no file. File.Delete does
            // not throw when the file is already absent.
            File.Delete(AppSettingsService.SettingsFilePath);
            if (json != null) File.WriteAllText(AppSettingsService.SettingsFilePath, json);
            return AppSettingsService.Load();
        }

        [Fact]
        public void MissingFileGivesDefaults()
        {
            var settings = LoadFrom(null);
            Assert.Equal(AppTheme.Lite, settings.GetTheme());
            Assert.False(settings.LaunchAtStartup);
        }

        [Fact]
        public void CorruptFileGivesDefaults()
        {
            // The JSON is cut off, so Deserialize throws and the catch returns defaults. The Theme
            // value 2 in the text is therefore ignored, and Theme stays 0, which is Lite.
            var settings = LoadFrom("{\"Theme\": 2, \"LaunchAtStartup\": tru");
            Assert.Equal(AppTheme.Lite, settings.GetTheme());
            Assert.False(settings.LaunchAtStartup);
            // Current is replaced on the failure path too, not left holding the result of an
            // earlier test.
            Assert.Same(settings, AppSettingsService.Current);
        }

        [Fact]
        public void ValidFileIsReadAndBecomesCurrent()
        {
            var settings = LoadFrom("{\"Theme\": 2, \"LaunchAtStartup\": true}");
            // Reading through Current checks that Theme 2 was stored and maps to Dark.
            Assert.Equal(AppTheme.Dark, AppSettingsService.Current.GetTheme());
            Assert.True(settings.LaunchAtStartup);
            Assert.Same(settings, AppSettingsService.Current);
        }
    }

    public class WindowSettingsServiceTests
    {
        private static WindowSettings LoadFrom(string json)
        {
            Directory.CreateDirectory(WindowSettingsService.SettingsDirectory);
            File.WriteAllText(WindowSettingsService.SettingsFilePath, json);
            return WindowSettingsService.Load();
        }

        [Fact]
        public void CorruptFileGivesDefaults()
        {
            var settings = LoadFrom("not json");
            Assert.Equal(1100, settings.Width);
            Assert.Equal(540, settings.Height);
        }

        [Fact]
        public void SizeOnlyFileKeepsNaNPosition()
        {
            var settings = LoadFrom("{\"Width\": 800, \"Height\": 600}");
            Assert.Equal(800, settings.Width);
            Assert.Equal(600, settings.Height);
            // Left and Top are missing from the file, so they keep their NaN defaults instead of
            // becoming 0.
            Assert.True(double.IsNaN(settings.Left) && double.IsNaN(settings.Top));
        }
    }

    public class StartupAndCapturesTests
    {
        [Fact]
        public void CapturesFolderIsCreatedInTheDataFolder()
        {
            GalleryService.EnsureDirectory();
            // The path is built here on its own, so the test fails if EnsureDirectory uses some
            // other location.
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
