/*
 * Asks the agent to close a game for a user and reports success as soon as the request is handed
 * to the remote. No close response is awaited.
 */
using System;
using Formula.Agents.Managers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.Close;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentGameCloseRequest : LanleDorAgentBooleanResultActionBase
    {
        readonly string _gameId;
        readonly string _userId;

        public LanleDorAgentGameCloseRequest(string gameId, string userId)
        {
            if (string.IsNullOrEmpty(gameId))
            {
                throw new System.ArgumentNullException(nameof(gameId));
            }
            
            _gameId = gameId;
            // A null user id is sent as an empty string; gameId gets no such fallback because the
            // constructor rejects null or empty.
            _userId = userId ?? String.Empty;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new System.ArgumentNullException(nameof(remote));
            }
            
            remote.Request(new Request(_gameId, _userId));
            // Completes right after sending, so true means only that the request was issued.
            TrySetResult(true);
        }
    }
}
