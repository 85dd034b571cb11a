namespace ZalvoMex.Handlers
{
    public interface IMobilePushHandler
    {
    }
}
