using DraveNo.ViewModels.ViewModels.IViewModels;

namespace DraveNo.ViewModels.ViewModels.ViewModels
{
    public class MainWindowViewModel : BaseViewModel, IMainWindowViewModel
    {
    }
}
