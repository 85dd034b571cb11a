/*
 * Sends a create-instance request for a game id and user guid over the remote. The action
 * completes with true only when the create response carries instance info, and with false
 * otherwise.
 */
using Formula.Agents.Managers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.CreateInstance;
using PurpleAgentRemote.protocol.CreateInstance.Response;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentCreateRequest : LanleDorAgentBooleanResultActionBase
    {
        readonly string _gameId;
        readonly string _userGuid;

        public LanleDorAgentCreateRequest(string gameId, string userGuid)
        {
            _gameId = gameId;
            _userGuid = userGuid;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new System.ArgumentNullException("remote");
            }
            remote.Request(new Request(_gameId, _userGuid));
        }

        public override void OnCreateResponse(CreateInstanceEventArgs res)
        {
            // The null-conditional turns a null event args into false instead of a
            // NullReferenceException.
            TrySetResult(res?.instanceInfo_ != null);
        }
    }
}
