using System;
using System.IO;

namespace mveEngine
{
    /// <summary>
    /// Where the engine keeps its data: the config file and the cache folder lie under
    /// AppDataPath, which defaults to the user's application-data folder.
    /// </summary>
    public static class ApplicationPaths
    {
        public static string AppDataPath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MetaVideoEditorEvolved");

        public static string AppConfigPath
        {
            get { return Path.Combine(AppDataPath, "Config.xml"); }
        }

        /// <summary>
        /// Holds one file per item, named by the item's Id, and the cache version file.
        /// </summary>
        public static string AppCachePath
        {
            get { return Path.Combine(AppDataPath, "Cache"); }
        }
    }
}
