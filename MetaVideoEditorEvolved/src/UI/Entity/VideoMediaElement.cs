using System.Collections.ObjectModel;

namespace MetaVideoEditorEvolved.UI.Entity
{
    /// <summary>
    /// A video as the windows show and edit it; IsChecked marks it as edited and not yet saved.
    /// </summary>
    public class VideoMediaElement : FileMediaElement
    {
        public string Title { get; set; }

        public PosterMediaItem Poster { get; set; }

        public ObservableCollection<string> Actors { get; set; } = new ObservableCollection<string>();

        public bool IsChecked { get; set; }
    }
}
