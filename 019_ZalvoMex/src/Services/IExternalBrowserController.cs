namespace ZalvoMex.Services
{
    public interface IExternalBrowserController
    {
    }
}
