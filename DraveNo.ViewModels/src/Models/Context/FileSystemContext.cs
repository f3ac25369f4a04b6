using DraveNo.Models.Context.Interfaces;
using System.IO;

namespace DraveNo.Models.Context
{
    public class FileSystemContext : IFileSystemContext
    {
        public bool FileExists(string path) => File.Exists(path);

        public string ReadAllText(string path) => File.ReadAllText(path);

        public void WriteAllText(string path, string content) => File.WriteAllText(path, content);
    }
}
