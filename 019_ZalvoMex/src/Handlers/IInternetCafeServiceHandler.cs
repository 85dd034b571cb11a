namespace ZalvoMex.Handlers
{
    public interface IInternetCafeServiceHandler
    {
    }
}
