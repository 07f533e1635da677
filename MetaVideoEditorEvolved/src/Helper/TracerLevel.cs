namespace MetaVideoEditorEvolved.Helper
{
    /// <summary>
    /// How much the tracer writes: each level also writes what the levels below it write.
    /// </summary>
    public enum TracerLevel
    {
        Off,
        Error,
        Information
    }
}
