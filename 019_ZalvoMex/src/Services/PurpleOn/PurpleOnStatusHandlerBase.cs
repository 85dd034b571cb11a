/*
 * A link in a chain of status handlers: each holds at most one next handler, Add walks to the
 * tail, and Handle forwards to the next.
 */
namespace ZalvoMex.Services.PurpleOn
{
    public class PurpleOnStatusHandlerBase : IPurpleOnStatusHandler
    {
        private IPurpleOnStatusHandler _handler;
        private readonly PurpleOnContext _purpleOnContext;

        public PurpleOnStatusHandlerBase(PurpleOnContext purpleOnContext)
        {
            _purpleOnContext = purpleOnContext;
        }

        /// <summary>
        /// Appends the handler at the end of the chain.
        /// </summary>
        public void Add(IPurpleOnStatusHandler handler)
        {
            if (_handler == null)
                _handler = handler;
            else
                _handler.Add(handler);
        }

        public virtual void Handle<T>(T type)
        {
            // The base only forwards, so the last link drops the value.
            _handler?.Handle(type);
        }
    }
}
