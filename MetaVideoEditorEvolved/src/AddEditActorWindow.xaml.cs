/*
 * A window that only loads its XAML-defined layout, with no other logic.
 */
namespace MetaVideoEditorEvolved {
    using System.Windows;

    public partial class AddEditActorWindow : Window {
        public AddEditActorWindow() {
            InitializeComponent();
        }
    }
}
