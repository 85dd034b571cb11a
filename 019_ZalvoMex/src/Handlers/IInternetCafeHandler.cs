namespace ZalvoMex.Handlers
{
    public interface IInternetCafeHandler
    {
    }
}
