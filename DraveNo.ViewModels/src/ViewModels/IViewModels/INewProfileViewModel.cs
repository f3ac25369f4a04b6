namespace DraveNo.ViewModels.ViewModels.IViewModels
{
    public interface INewProfileViewModel : IBaseViewModel
    {
    }
}
