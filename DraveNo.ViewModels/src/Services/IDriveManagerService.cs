using System.Collections.Generic;

namespace DraveNo.ViewModels.Services
{
    public interface IDriveManagerService
    {
        IEnumerable<string> GetDriveNames();
    }
}
