using DraveNo.ViewModel.Interfaces.Stores;

namespace DraveNo.ViewModels.Stores
{
    public class MessageStore : IMessageStore
    {
    }
}
