namespace DraveNo.ViewModels.Services
{
    public interface IProcessService
    {
    }
}
