namespace ZalvoMex.Services
{
    /// <summary>
    /// The program's external browser controller. Its interface declares no member yet, so it holds none.
    /// </summary>
    public class ExternalBrowserController : IExternalBrowserController
    {
    }
}
