/*
 * Links the main, native and agent status handlers into one chain and sends each Invoke value to
 * the main handler, which passes it along.
 */
using Formula.Services.Log.Handlers;

namespace ZalvoMex.Services.PurpleOn
{
    public class PurpleOnStatusProcessor : IPurpleOnStatusProcessor
    {
        private readonly IPurpleOnStatusHandler _handler;
        private readonly IPurpleOnStatusHandler _nativeHandler;
        private readonly IPurpleOnStatusHandler _agentHandler;

        public PurpleOnStatusProcessor(IPurpleOnStatusHandler handler, IPurpleOnStatusHandler nativeHandler, IPurpleOnStatusHandler agentHandler)
        {
            _handler = handler;
            _nativeHandler = nativeHandler;
            _agentHandler = agentHandler;
        }

        /// <summary>
        /// Chains main, then native, then agent.
        /// </summary>
        public void Build()
        {
            // Build must run once before Invoke, or the three handlers are not linked.
            _handler.Add(_nativeHandler);
            _handler.Add(_agentHandler);
        }

        public void Invoke<T>(T type)
        {
            _handler.Handle(type);
        }
    }
}
