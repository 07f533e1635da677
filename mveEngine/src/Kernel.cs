using System;
using System.IO;
using System.Linq;

namespace mveEngine
{
    /// <summary>
    /// Finds the video files under the configured root folders and owns the cache folder's
    /// version file.
    /// </summary>
    public class Kernel
    {
        public static readonly Version SupportedCacheVersion = new Version(1, 0);

        private const string CacheVersionFile = "version";
        private static readonly string[] videoExtensions =
            { ".avi", ".mkv", ".mp4", ".m4v", ".mov", ".mpg", ".mpeg", ".ts", ".wmv", ".divx", ".iso" };

        public static Kernel Instance { get; private set; }

        public ItemCollection ItemCollection { get; private set; }

        public static void Init()
        {
            Instance = new Kernel();
            Instance.ReloadItemCollection();
        }

        /// <summary>
        /// Searches the root folders again; the new items hold only their Id and Path.
        /// </summary>
        public void ReloadItemCollection()
        {
            ItemCollection items = new ItemCollection();
            items.AddRange(Config.Instance.RootFolders.Where(Directory.Exists)
                .SelectMany(folder => Directory.GetFiles(folder, "*", SearchOption.AllDirectories))
                .Where(file => videoExtensions.Contains(Path.GetExtension(file).ToLowerInvariant()))
                .OrderBy(file => file, StringComparer.OrdinalIgnoreCase)
                .Select(file => new Item(file)));
            ItemCollection = items;
        }

        /// <summary>
        /// The version the cache was written with; 0.0 when no version file exists.
        /// </summary>
        public static Version DetectedCacheVersion
        {
            get
            {
                string path = Path.Combine(ApplicationPaths.AppCachePath, CacheVersionFile);
                return File.Exists(path) ? new Version(File.ReadAllText(path).Trim()) : new Version(0, 0);
            }
        }

        public static void SetSupportedVersionInCache()
        {
            Directory.CreateDirectory(ApplicationPaths.AppCachePath);
            File.WriteAllText(Path.Combine(ApplicationPaths.AppCachePath, CacheVersionFile), SupportedCacheVersion.ToString());
        }

        /// <summary>
        /// Deletes every item file of the cache; the version file stays.
        /// </summary>
        public static void ClearCache()
        {
            if (!Directory.Exists(ApplicationPaths.AppCachePath))
            {
                return;
            }
            foreach (string file in Directory.GetFiles(ApplicationPaths.AppCachePath))
            {
                if (Path.GetFileName(file) != CacheVersionFile)
                {
                    File.Delete(file);
                }
            }
        }
    }
}
