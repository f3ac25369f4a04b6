namespace DraveNo.ViewModels.Services
{
    public class RDPService : IRDPService
    {
    }
}
