/*
 * A wizard window that loads its layout and closes itself when a messenger close request names the
 * config wizard.
 */
namespace MetaVideoEditorEvolved {
    using System.Windows;
    using GalaSoft.MvvmLight.Messaging;
    using MetaVideoEditorEvolved.Messages;

    public partial class ConfigWizard : Window {
        public ConfigWizard() {
            InitializeComponent();

            Messenger.Default.Register<CloseMessage>(this, message => {
                // Close requests for other window types are ignored.
                if (message.WindowToClose == WindowType.ConfigWizard) {
                    Close();
                }
            });
        }
    }
}
