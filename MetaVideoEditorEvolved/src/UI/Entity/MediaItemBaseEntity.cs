namespace MetaVideoEditorEvolved.UI.Entity
{
    /// <summary>
    /// The base of every entry of the media list.
    /// </summary>
    public class MediaItemBaseEntity
    {
    }
}
