/*
 * Asks the agent whether the given game ID is running, with a one-second timeout, and completes
 * with the boolean result from the response.
 */
namespace Formula.Agents.Actions
{
    using System;
    using PurpleAgentRemote;
    using PurpleAgentRemote.protocol.CheckRunGameId;
    using PurpleAgentRemote.protocol.CheckRunGameId.Response;

    public class LanleDorAgentCheckRunGameIdRequest : LanleDorAgentBooleanResultActionBase
    {
        private readonly string _gameId;

        /// <summary>
        /// Shorter than the base class's three-second default.
        /// </summary>
        protected override int ActionTimeoutSeconds { get; } = 1;

        public LanleDorAgentCheckRunGameIdRequest(string gameId)
        {
            _gameId = gameId;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            remote.Request<Request>(new Request(_gameId));
        }

        public override void OnCheckRunGameIdResponse(CheckRunGameIdEventArgs res)
        {
            // Throwing here leaves the completion source unset, so the action then ends only
            // through another callback or its timeout.
            if (res == null)
            {
                throw new ArgumentNullException(nameof(res));
            }

            TrySetResult(res.result_);
        }
    }
}
