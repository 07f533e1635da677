namespace MetaVideoEditorEvolved.Messages
{
    /// <summary>
    /// Asks for a window of the given type to be opened.
    /// </summary>
    public class OpenWindowMessage
    {
        public WindowType WindowToOpen { get; set; }
    }
}
