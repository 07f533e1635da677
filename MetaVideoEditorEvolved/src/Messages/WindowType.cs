namespace MetaVideoEditorEvolved.Messages
{
    /// <summary>
    /// The windows that messenger requests can name.
    /// </summary>
    public enum WindowType
    {
        SplashScreen,
        MainWindow,
        ConfigWizard
    }
}
