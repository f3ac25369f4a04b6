namespace DraveNo.Models.Context.Interfaces
{
    public interface IFileSystemContext
    {
        bool FileExists(string path);
        string ReadAllText(string path);
        void WriteAllText(string path, string content);
    }
}
