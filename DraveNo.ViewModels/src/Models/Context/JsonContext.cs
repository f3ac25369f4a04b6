using DraveNo.Models.Context.Interfaces;

namespace DraveNo.Models.Context
{
    public class JsonContext : IJsonContext
    {
        private const string ConfigFileName = "config.json";

        public JsonContext(IFileSystemContext fileSystemContext)
        {
            ProfileRepository = new ProfileRepository(fileSystemContext, ConfigFileName);
        }

        public ProfileRepository ProfileRepository { get; }
    }
}
