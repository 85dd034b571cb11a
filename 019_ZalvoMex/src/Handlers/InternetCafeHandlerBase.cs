namespace ZalvoMex.Handlers
{
    public abstract class InternetCafeHandlerBase : IInternetCafeHandler
    {
    }
}
