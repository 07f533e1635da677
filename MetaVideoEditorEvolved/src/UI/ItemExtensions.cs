using System.Collections.ObjectModel;
using System.Linq;

using MetaVideoEditorEvolved.UI.Entity;

using mveEngine;

namespace MetaVideoEditorEvolved.UI
{
    public static class ItemExtensions
    {
        /// <summary>
        /// Copies an engine item into its UI entity; a video also gets the title, the poster (none
        /// without an image) and the actors' names.
        /// </summary>
        public static void CopyToMediaUiEntity(this Item item, FileMediaElement element)
        {
            element.Id = item.Id;
            element.Path = item.Path;
            VideoMediaElement video = element as VideoMediaElement;
            if (video != null)
            {
                video.Title = item.Title;
                video.Poster = item.ImagePath == null ? null : new PosterMediaItem { Image = item.ImagePath };
                video.Actors = new ObservableCollection<string>(item.Actors.Select(actor => actor.Name));
            }
        }
    }
}
