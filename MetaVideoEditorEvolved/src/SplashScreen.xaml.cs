/*
 * Shows the progress of a SplashScreenVM, a normal start unless another is given, and runs its
 * LoadedCommand once loaded. On the view-model's messages it opens the main window, making it the
 * application's main window before the splash screen closes, and closes itself; once closed it
 * listens no more, so a later splash screen is not closed by the messages of this one's run.
 */
namespace MetaVideoEditorEvolved {
    using System.Windows;
    using GalaSoft.MvvmLight.Messaging;
    using MetaVideoEditorEvolved.Messages;
    using MetaVideoEditorEvolved.ViewModel;

    public partial class SplashScreen : Window {
        public SplashScreen()
            : this(new SplashScreenVM(false)) {
        }

        public SplashScreen(SplashScreenVM viewModel) {
            InitializeComponent();
            DataContext = viewModel;

            Messenger.Default.Register<OpenWindowMessage>(this, message => {
                if (message.WindowToOpen == WindowType.MainWindow) {
                    MainWindow mainWindow = new MainWindow();
                    Application.Current.MainWindow = mainWindow;
                    mainWindow.Show();
                }
            });
            Messenger.Default.Register<CloseMessage>(this, message => {
                if (message.WindowToClose == WindowType.SplashScreen) {
                    Close();
                }
            });

            this.Loaded += (sender, e) => viewModel.LoadedCommand.Execute(null);
            this.Closed += (sender, e) => Messenger.Default.Unregister(this);
        }
    }
}
