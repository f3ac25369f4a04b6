using DraveNo.ViewModels.ViewModels;

namespace DraveNo.ViewModels.Services
{
    public interface INavigationService
    {
        void NavigateTo<TViewModel>(object? parameters = null) where TViewModel : IBaseViewModel;
    }
}
