namespace DraveNo.ViewModels.ViewModels.IViewModels
{
    public interface IKeygenViewModel : IBaseViewModel
    {
    }
}
