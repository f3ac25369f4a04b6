using DraveNo.ViewModels.Services.NavigationInterfaces;

namespace DraveNo.ViewModels.Services.NavigationServices
{
    public class ModalNavigationService : IModalNavigationService
    {
    }
}
