/*
 * The main window: the videos of this session, the poster and actors of the selected one, and the
 * buttons that add or edit an actor, save the edited videos, rebuild the cache and show the about
 * window.
 */
namespace MetaVideoEditorEvolved {
    using System.Windows;
    using MetaVideoEditorEvolved.Data;
    using MetaVideoEditorEvolved.Helper;
    using MetaVideoEditorEvolved.UI.Entity;
    using MetaVideoEditorEvolved.ViewModel;
    using mveEngine;

    public partial class MainWindow : Window {
        public MainWindow() {
            InitializeComponent();
            DataContext = KernelSessionManager.SessionInstance.KernelUiEntity;
        }

        private void AddActor_Click(object sender, RoutedEventArgs e) {
            EditActor(-1);
        }

        private void EditActor_Click(object sender, RoutedEventArgs e) {
            if (Actors.SelectedIndex >= 0) {
                EditActor(Actors.SelectedIndex);
            }
        }

        /// <summary>
        /// Asks for the name of a new actor (index -1) or of the actor at index, and marks the
        /// video as edited; an empty name changes nothing.
        /// </summary>
        private void EditActor(int index) {
            VideoMediaElement video = Videos.SelectedItem as VideoMediaElement;
            if (video == null) {
                return;
            }
            Actor actor = new Actor { Name = index < 0 ? string.Empty : video.Actors[index] };
            new AddEditActorWindow { Owner = this, DataContext = actor }.ShowDialog();
            if (string.IsNullOrWhiteSpace(actor.Name)) {
                return;
            }
            if (index < 0) {
                video.Actors.Add(actor.Name.Trim());
            }
            else {
                video.Actors[index] = actor.Name.Trim();
            }
            video.IsChecked = true;
        }

        private void Save_Click(object sender, RoutedEventArgs e) {
            new WaitingWindow(() => new KernelHelper().SaveCheckedItems(), "Saving the edited videos...").ShowDialog();
        }

        private void Rebuild_Click(object sender, RoutedEventArgs e) {
            new SplashScreen(new SplashScreenVM(true)) { Owner = this }.ShowDialog();
            DataContext = KernelSessionManager.SessionInstance.KernelUiEntity;
        }

        private void About_Click(object sender, RoutedEventArgs e) {
            new AboutWindow { Owner = this }.ShowDialog();
        }
    }
}
