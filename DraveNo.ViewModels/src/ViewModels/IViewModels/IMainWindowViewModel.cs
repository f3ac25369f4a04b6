namespace DraveNo.ViewModels.ViewModels.IViewModels
{
    public interface IMainWindowViewModel : IBaseViewModel
    {
    }
}
