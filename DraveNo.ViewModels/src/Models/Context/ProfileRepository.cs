using DraveNo.Models.Context.Interfaces;
using DraveNo.Models.Models;
using DraveNo.Models.Utilities;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace DraveNo.Models.Context
{
    /// <summary>
    /// The saved RDP profiles, kept as JSON in one file.
    /// </summary>
    public class ProfileRepository
    {
        private readonly IFileSystemContext _fileSystemContext;
        private readonly string _filePath;

        public ProfileRepository(IFileSystemContext fileSystemContext, string filePath)
        {
            _fileSystemContext = fileSystemContext;
            _filePath = filePath;
        }

        /// <summary>
        /// The saved profiles; none when the file does not exist yet.
        /// </summary>
        public List<RDPProfile> GetRDPConfigs()
        {
            if (!_fileSystemContext.FileExists(_filePath))
            {
                return new List<RDPProfile>();
            }

            return JsonConvert.DeserializeObject<List<RDPProfile>>(_fileSystemContext.ReadAllText(_filePath)) ?? new List<RDPProfile>();
        }

        public int GetMaxProfileId()
        {
            return GetRDPConfigs().Select(profile => profile.Id).DefaultIfEmpty(0).Max();
        }

        public void SaveRDPConfig(List<RDPProfile> profiles, Constants.WRITE_JSON_MODE mode)
        {
            List<RDPProfile> profilesToWrite = mode == Constants.WRITE_JSON_MODE.Append
                ? GetRDPConfigs().Concat(profiles).ToList()
                : profiles;
            _fileSystemContext.WriteAllText(_filePath, JsonConvert.SerializeObject(profilesToWrite, Formatting.Indented));
        }
    }
}
