namespace DraveNo.ViewModels.Services
{
    public interface IRDPService
    {
    }
}
