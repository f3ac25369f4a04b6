namespace DraveNo.ViewModels.Services
{
    public class ProcessService : IProcessService
    {
    }
}
