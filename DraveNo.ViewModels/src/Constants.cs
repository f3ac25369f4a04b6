using System;
using System.IO;

namespace DraveNo.ViewModels
{
    /// <summary>
    /// Represents the constant values for the RDP connection.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Name of the process without its extension, as it appears among running processes.
        /// </summary>
        public const string REMOTE_DESKTOP_PROCESS_NAME = "mstsc";
        public const string RDP_LOG_PATH = "Microsoft-Windows-TerminalServices-RDPClient/Operational";
        /// <summary>
        /// XPath filter for the RDP client event log; only events with ID 1025 are selected.
        /// </summary>
        public const string RDP_CONNECTED_LOG_QUERY = "*[System/EventID=1025]";

        public const string USERNAME_EXISTS = "پروفایلی با این نام کاربری وجود دارد.";
        public const string INVALID_IP_ADDRESS = "آدرس سرور معتبر را وارد کنید.";
        public const string ENTER_NUMERIC_VALUE = "پورت معتبر را وارد کنید (کمتر از 6350).";
        public const string INVALID_PORT = "پورت معتبر را وارد کنید (کمتر از 6350).";
        public const string INVALID_CHARACTER = "نام کاربری نباید شامل کاراکترهای غیر لاتین باشد.";


        public const string HTTPS_PREFIX = "https://";
        public const string HTTP_PREFIX = "http://";
        public const string WWW_PREFIX = "www.";

        public const string DOMAIN_PATTERN = @"^(?:[a-zA-Z0-9](?:[a-zA-Z0-9-]{0,61}[a-zA-Z0-9])?\.)+[a-zA-Z]{2,}$";
        public const string IP_ADDRESS_PATTERN = @"^(?:[0-9]{1,3}\.){3}[0-9]{1,3}$";
        /// <summary>
        /// Matches any single character outside 7-bit ASCII, so a match means the user name is
        /// rejected.
        /// </summary>
        public const string USERNAME_PATTERN = @"[^\x00-\x7F]";
        /// <summary>
        /// Accepts one to five digits with no leading zero, so values up to 99999 pass; the
        /// MIN_PORT and MAX_PORT range check is still needed.
        /// </summary>
        public const string PORT_PATTERN = @"^[1-9][0-9]{0,4}$";


        public const int MIN_PORT = 1;
        public const int MAX_PORT = 65535;

        private static string RootPath => AppDomain.CurrentDomain.BaseDirectory;
        private static string RdpFilesDirectoryName => "temp";
        /// <summary>
        /// Creates the directory on first access, so every read of this property may touch the file
        /// system.
        /// </summary>
        public static string RdpFilesDirectoryPath
        {
            get
            {
                string path = Path.Combine(RootPath, RdpFilesDirectoryName);
                if(!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        /// <summary>
        /// Pause applied before saving a profile, so the in-progress state stays visible for two
        /// seconds.
        /// </summary>
        public static TimeSpan TimeDelay => TimeSpan.FromSeconds(2f);

        public static string ApplicationTitle = "DraveNo -v2.0.6";
    }
}
