using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DraveNo.ViewModels.Services
{
    public class DriveManagerService : IDriveManagerService
    {
        /// <summary>
        /// The names of this machine's drives.
        /// </summary>
        public IEnumerable<string> GetDriveNames()
        {
            return DriveInfo.GetDrives().Select(drive => drive.Name).ToList();
        }
    }
}
