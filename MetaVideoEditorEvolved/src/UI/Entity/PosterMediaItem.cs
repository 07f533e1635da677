namespace MetaVideoEditorEvolved.UI.Entity
{
    /// <summary>
    /// A poster, by the path of its image file.
    /// </summary>
    public class PosterMediaItem
    {
        public string Image { get; set; }
    }
}
