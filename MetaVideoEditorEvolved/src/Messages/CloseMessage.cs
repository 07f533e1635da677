namespace MetaVideoEditorEvolved.Messages
{
    /// <summary>
    /// Asks the window of the given type to close.
    /// </summary>
    public class CloseMessage
    {
        public WindowType WindowToClose { get; set; }
    }
}
