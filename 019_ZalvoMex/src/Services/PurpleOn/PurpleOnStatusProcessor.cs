using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services.PurpleOn
{
    /// <summary>
    /// Chain built from a main, a native and an agent handler.
    /// </summary>
    public class PurpleOnStatusProcessor : IPurpleOnStatusProcessor
    {
        private readonly IPurpleOnStatusHandler _handler;
        private readonly IPurpleOnStatusHandler _nativeHandler;
        private readonly IPurpleOnStatusHandler _agentHandler;
    }
}
