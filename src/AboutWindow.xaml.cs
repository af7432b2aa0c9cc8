/*
 * Shows the captures folder path in the About window and opens that folder through the shell when
 * the path text is clicked, reporting any failure in a warning box.
 */
using CapIt.Services;
using System.Diagnostics;
using System.Windows;
using System.Windows.Input;

namespace CapIt
{
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();
            DataPathText.Text = GalleryService.CapturesDirectory;
        }

        private void CloseButton_Click(object sender, RoutedEventArgs e) => Close();

        private void DataPathText_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                GalleryService.EnsureDirectory();

                // UseShellExecute lets the shell open a folder path, which cannot be started as a
                // program; failures here or in EnsureDirectory reach the catch below.
                Process.Start(new ProcessStartInfo
                {
                    FileName = GalleryService.CapturesDirectory,
                    UseShellExecute = true
                });
            }
            catch (System.Exception ex)
            {
                MessageBox.Show(this, ex.Message, "CapIt", MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }
    }
}
