namespace DraveNo.ViewModels.ViewModels.IViewModels
{
    public interface ISettingViewModel : IBaseViewModel
    {
    }
}
