using DraveNo.Models.Utilities;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DraveNo.Models.Models
{
    /// <summary>
    /// One saved remote-desktop connection profile, as it stands in config.json.
    /// </summary>
    public class RDPProfile
    {
        public int Id { get; set; }
        public string Username { get; set; } = string.Empty;

        /// <summary>
        /// The stored form of the password; the plain one is never written.
        /// </summary>
        public string? EncryptedPassword { get; set; }

        [JsonIgnore]
        public string? Password
        {
            get => string.IsNullOrEmpty(EncryptedPassword) ? EncryptedPassword : StringUtil.Decrypt(EncryptedPassword);
            set => EncryptedPassword = string.IsNullOrEmpty(value) ? value : StringUtil.Encrypt(value);
        }

        public string IpAddress { get; set; } = string.Empty;
        public int Port { get; set; }
        public bool IsRedirectPrinter { get; set; }
        public List<(string driveName, bool isChecked)>? Drives { get; set; }
        public string? Resolution { get; set; }
    }
}
