/*
 * Platform helper for temporary and documents directory paths, the default system font name, and
 * copying, checking and reading files.
 */
namespace AppStandard.Interfaces
{
    public interface ISystemHelper
    {
        string GetTemporaryDirectory();

        string GetDefaultSystemFont();

        string GetDocumentsDirectory();

        bool CopyFile(string sourcePath, string destPath);

        bool FileExists(string path);

        string ReadFileToString(string filename);
    }
}
