using BMA.Licensing;
using CapIt.Services;
using System.ComponentModel;
using System.Windows;

namespace CapIt
{
    public partial class MainWindow : Window
    {
        private readonly LicenseService _license;

        public MainWindow(LicenseService license)
        {
            InitializeComponent();
            _license = license;

            // Applied before the window is shown, so it opens at its saved size and place.
            WindowSettingsService.Apply(this, WindowSettingsService.Load());
        }

        /// <summary>
        /// The licence dialog: the status that the licensing library reports, owned by this window.
        /// </summary>
        public void ShowLicense()
        {
            MessageBox.Show(this, _license.Status.Text, "CapIt", MessageBoxButton.OK, MessageBoxImage.Information);
        }

        private void LicenseButton_Click(object sender, RoutedEventArgs e) => ShowLicense();

        private void AboutButton_Click(object sender, RoutedEventArgs e) =>
            new AboutWindow { Owner = this }.ShowDialog();

        private void Window_Closing(object sender, CancelEventArgs e) => WindowSettingsService.Save(this);
    }
}
