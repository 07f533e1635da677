/*
 * Shows the about window and, when its hyperlink is clicked, opens the link target through the
 * operating system shell.
 */
namespace MetaVideoEditorEvolved {
    using System.Diagnostics;
    using System.Windows;

    public partial class AboutWindow : Window {
        public AboutWindow() {
            InitializeComponent();
        }

        public void HandleRequestNavigate(object sender, RoutedEventArgs e) {
            string navigateUri = hl.NavigateUri.ToString();
            Process.Start(new ProcessStartInfo(navigateUri));
            // Marks the navigate event as handled so it does not route any further.
            e.Handled = true;
        }
    }
}
