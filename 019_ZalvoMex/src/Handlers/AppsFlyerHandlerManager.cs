namespace ZalvoMex.Handlers
{
    /// <summary>
    /// The program's AppsFlyer handler manager. Its interface declares no member yet, so it holds none.
    /// </summary>
    public class AppsFlyerHandlerManager : IAppsFlyerHandlerManager
    {
    }
}
