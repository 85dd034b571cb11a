namespace ZalvoMex.Services.PurpleOn
{
    /// <summary>
    /// Base link in the status chain; passes on to _handler when set.
    /// </summary>
    public class PurpleOnStatusHandlerBase : IPurpleOnStatusHandler
    {
        private IPurpleOnStatusHandler _handler;
        private readonly PurpleOnContext _purpleOnContext;
    }
}
