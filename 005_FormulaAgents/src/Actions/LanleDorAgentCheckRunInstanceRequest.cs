/*
 * Sends a game ID and a user GUID to ask whether that instance is running. It completes with the
 * boolean result from the response and keeps the base three-second timeout.
 */
namespace Formula.Agents.Actions
{
    using System;
    using PurpleAgentRemote;
    using PurpleAgentRemote.protocol.CheckRunInstance;
    using PurpleAgentRemote.protocol.CheckRunInstance.Response;

    internal class LanleDorAgentCheckRunInstanceRequest : LanleDorAgentBooleanResultActionBase
    {
        private readonly string _gameId;

        private readonly string _userGuid;

        public LanleDorAgentCheckRunInstanceRequest(string gameId, string userGuid)
        {
            _gameId = gameId;
            _userGuid = userGuid;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            // Both values are passed to the request as given; neither is checked for null or empty
            // here.
            remote.Request<Request>(new Request(_gameId, _userGuid));
        }

        public override void OnCheckRunInstanceResponse(CheckRunInstanceEventArgs res)
        {
            // Passes the response's boolean straight through as the action's result.
            TrySetResult(res.result_);
        }
    }
}
