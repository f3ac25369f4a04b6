namespace DraveNo.ViewModel.Interfaces.Stores
{
    public interface IMessageStore
    {
    }
}
