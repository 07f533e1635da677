/*
 * Lets callers test whether a file exists through an interface.
 */
namespace MetaVideoEditorEvolved.Helper
{
    public interface IFileManager
    {
        bool Exists(string path);
    }
}
