/*
 * Exposes a fixed set of localized strings. Each property asks the shared resource manager for the
 * entry with its own name at every read, so the UI culture current at that moment picks the text.
 */
using System.Resources;

namespace MetaVideoEditorEvolved.Properties
{
    /// <summary>
    /// The strings of Resources.resx, looked up in the current UI culture by the resource manager.
    /// </summary>
    internal class Resources
    {
        /// <summary>
        /// The base name must match the full name of the embedded resource in this assembly, or
        /// lookups throw.
        /// </summary>
        private static readonly ResourceManager resourceManager =
            new ResourceManager("MetaVideoEditorEvolved.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// A key missing from the resources gives null rather than an exception.
        /// </summary>
        internal static string Form_SplashScreen_LoadingKernel
        {
            get { return resourceManager.GetString("Form_SplashScreen_LoadingKernel"); }
        }

        internal static string Form_SplashScreen_LoadCache
        {
            get { return resourceManager.GetString("Form_SplashScreen_LoadCache"); }
        }

        internal static string Form_SplashScreen_DeletingCache
        {
            get { return resourceManager.GetString("Form_SplashScreen_DeletingCache"); }
        }

        internal static string Form_SplashScreen_CreateCache
        {
            get { return resourceManager.GetString("Form_SplashScreen_CreateCache"); }
        }

        internal static string Form_SplashScreen_RefreshTreeview
        {
            get { return resourceManager.GetString("Form_SplashScreen_RefreshTreeview"); }
        }

        internal static string Global_Messages_BetaWarning
        {
            get { return resourceManager.GetString("Global_Messages_BetaWarning"); }
        }

        internal static string Global_Messages_MsgBoxTitle
        {
            get { return resourceManager.GetString("Global_Messages_MsgBoxTitle"); }
        }
    }
}
