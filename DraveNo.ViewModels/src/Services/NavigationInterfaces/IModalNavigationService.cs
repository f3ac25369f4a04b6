namespace DraveNo.ViewModels.Services.NavigationInterfaces
{
    public interface IModalNavigationService
    {
    }
}
