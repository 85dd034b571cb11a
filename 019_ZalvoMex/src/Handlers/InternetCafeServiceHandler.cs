namespace ZalvoMex.Handlers
{
    /// <summary>
    /// The program's internet cafe service handler. Its interface declares no member yet, so it holds none.
    /// </summary>
    public class InternetCafeServiceHandler : IInternetCafeServiceHandler
    {
    }
}
