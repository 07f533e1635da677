namespace MetaVideoEditorEvolved.Engine.Entity
{
    /// <summary>
    /// The properties of a video whose values can come from the providers.
    /// </summary>
    public enum AddInProperty
    {
        Title,
        Poster,
        Actors,
        Crew
    }
}
