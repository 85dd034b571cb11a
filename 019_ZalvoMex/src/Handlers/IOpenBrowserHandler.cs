namespace ZalvoMex.Handlers
{
    public interface IOpenBrowserHandler
    {
    }
}
