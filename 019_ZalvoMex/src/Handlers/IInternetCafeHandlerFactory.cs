namespace ZalvoMex.Handlers
{
    public interface IInternetCafeHandlerFactory
    {
    }
}
