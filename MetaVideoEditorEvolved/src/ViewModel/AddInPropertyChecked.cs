/*
 * Holds an AddInProperty in Name together with an IsChecked boolean flag.
 */
using MetaVideoEditorEvolved.Engine.Entity;

namespace MetaVideoEditorEvolved.ViewModel
{
    public class AddInPropertyChecked
    {
        public AddInProperty Name { get; set; }

        public bool IsChecked { get; set; }
    }
}
