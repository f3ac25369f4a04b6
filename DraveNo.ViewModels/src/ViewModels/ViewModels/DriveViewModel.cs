using DraveNo.ViewModels.ViewModels.IViewModels;

namespace DraveNo.ViewModels.ViewModels.ViewModels
{
    /// <summary>
    /// One drive row in a profile: its name and whether it is chosen for sharing.
    /// </summary>
    public class DriveViewModel : BaseViewModel, IDriveViewModel
    {
        private bool _isChecked;
        private string _driveName;

        public string DriveName
        {
            get => _driveName;
            set
            {
                // SetField raises a change only when the value differs, so the view stays in sync.
                SetField(ref _driveName, value, nameof(DriveName));
            }
        }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                SetField(ref _isChecked, value, nameof(IsChecked));
            }
        }
    }
}
