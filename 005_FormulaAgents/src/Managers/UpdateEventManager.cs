/*
 * Fans update events out to registered IUpdateEventHandler instances, passing each event only to
 * handlers whose CanHandle accepts its game ID. It also implements the handler interface itself,
 * with CanHandle always true, so it can stand wherever a single handler is expected. Error, stop
 * and finish are written to the file log before dispatch; pause and progress are not. Registration
 * and InvokeEventHandler come from EventHandlerManagerBase.
 */
namespace Formula.Agents.Managers
{
    using System;
    using Formula.Agents.Handlers;

    internal class UpdateEventManager : EventHandlerManagerBase<IUpdateEventHandler>, IUpdateEventHandler
    {
        private readonly ILanleDorAgentLogger _lanleDorAgentLogger;

        public UpdateEventManager(ILanleDorAgentLogger lanleDorAgentLogger)
        {
            _lanleDorAgentLogger = lanleDorAgentLogger ?? throw new ArgumentNullException(nameof(lanleDorAgentLogger));
        }

        public bool CanHandle(string gameId)
        {
            // Accepts every game ID, so a dispatcher that asks this manager receives every update
            // event.
            return true;
        }

        public void OnError(string gameId, uint code, string message, string tag)
        {
            _lanleDorAgentLogger.WriteFileLog($"[UpdateError] GameId: {gameId}, code: {code}, message: {message}");
            // The second lambda selects the handlers; the first delivers the event to each handler
            // it selects.
            InvokeEventHandler(handler => handler.OnError(gameId, code, message, tag), handler => handler.CanHandle(gameId));
        }

        public void OnStop(string gameId, string tag)
        {
            _lanleDorAgentLogger.WriteFileLog($"[UpdateStop] GameId: {gameId}");
            InvokeEventHandler(handler => handler.OnStop(gameId, tag), handler => handler.CanHandle(gameId));
        }

        public void OnPause(string gameId, string tag)
        {
            InvokeEventHandler(handler => handler.OnPause(gameId, tag), handler => handler.CanHandle(gameId));
        }

        public void OnUpdateProgress(string serviceNetwork, string gameId, string targetDirectory, ulong check, ulong total, string tag)
        {
            // Progress events are dispatched without logging.
            InvokeEventHandler(handler => handler.OnUpdateProgress(serviceNetwork, gameId, targetDirectory, check, total, tag), handler => handler.CanHandle(gameId));
        }

        public void OnFileCheckProgress(string serviceNetwork, string gameId, string targetDirectory, ulong check, ulong total, string tag)
        {
            InvokeEventHandler(handler => handler.OnFileCheckProgress(serviceNetwork, gameId, targetDirectory, check, total, tag), handler => handler.CanHandle(gameId));
        }

        /// <summary>
        /// The only virtual member here, so a subclass can extend how finish events are handled.
        /// </summary>
        public virtual void OnFinished(string gameId, string tag)
        {
            _lanleDorAgentLogger.WriteFileLog($"[UpdateFinished] GameId: {gameId}");
            InvokeEventHandler(handler => handler.OnFinished(gameId, tag), handler => handler.CanHandle(gameId));
        }
    }
}
