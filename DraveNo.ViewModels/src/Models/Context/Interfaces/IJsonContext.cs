namespace DraveNo.Models.Context.Interfaces
{
    public interface IJsonContext
    {
        ProfileRepository ProfileRepository { get; }
    }
}
