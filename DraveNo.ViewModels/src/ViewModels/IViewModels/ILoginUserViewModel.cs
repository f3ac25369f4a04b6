namespace DraveNo.ViewModels.ViewModels.IViewModels
{
    public interface ILoginUserViewModel : IBaseViewModel
    {
    }
}
