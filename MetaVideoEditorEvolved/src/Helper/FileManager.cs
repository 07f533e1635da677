using System.IO;

namespace MetaVideoEditorEvolved.Helper
{
    /// <summary>
    /// The file system as the view-models see it.
    /// </summary>
    public class FileManager : IFileManager
    {
        public bool Exists(string path)
        {
            return File.Exists(path);
        }
    }
}
