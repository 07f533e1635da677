namespace MetaVideoEditorEvolved.UI.Entity
{
    /// <summary>
    /// A media entry backed by a file, known by the Id of its engine item.
    /// </summary>
    public class FileMediaElement : MediaItemBaseEntity
    {
        public string Id { get; set; }

        public string Path { get; set; }
    }
}
