/*
 * Sets where licensing data is stored, then on startup loads settings, applies the theme and
 * launch-at-startup choice, synchronizes the license and shows the main window, opening the
 * license dialog when use is not allowed.
 */
using BMA.Licensing;
using System;
using System.IO;
using System.Windows;

namespace CapIt
{
    public partial class App : Application
    {
        private readonly LicenseService _license;

        public App()
        {
            LicenseInstall.RegistryKeyPath = @"Software\BMA\CapIt";
            LicenseInstall.DataDirectory = Path.Combine(
                Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData),
                "BMA.CapIt");
            _license = new LicenseService("CapIt");
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            var settings = Services.AppSettingsService.Load();
            Services.ThemeService.ApplyFromSettings();
            Services.StartupService.Apply(settings.LaunchAtStartup);

            // The license is synchronized before MainWindow is built, so both the window and the
            // status check below see the updated state.
            _license.CheckAndSynchronize();

            var window = new MainWindow(_license);
            MainWindow = window;
            window.Show();

            // Open the license dialog automatically if the license does not
            // allow the application to be used.
            if (!_license.Status.AllowsAppUse)
            {
                window.ShowLicense();
            }
        }
    }
}
