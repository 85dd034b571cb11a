namespace ZalvoMex.Handlers
{
    public interface IAppsFlyerHandlerManager
    {
    }
}
