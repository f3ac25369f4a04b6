namespace DraveNo.ViewModels.ViewModels.IViewModels
{
    public interface IDriveViewModel : IBaseViewModel
    {
        string DriveName { get; set; }
        bool IsChecked { get; set; }
    }
}
