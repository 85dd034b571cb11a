/*
 * Asks the agent to stop an update for a path. The action completes when a stop response for the
 * parameter's game id arrives, succeeding only if its Return is "0".
 */
using System;
using Formula.Agents.Managers;
using Formula.Agents.Models;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.StopUpdate;
using PurpleAgentRemote.protocol.StopUpdate.Response;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentUpdateStopRequest : LanleDorAgentUpdateActionBase
    {
        readonly UpdateRequestParameter _parameter;

        public LanleDorAgentUpdateStopRequest(UpdateRequestParameter parameter)
        {
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
        }

        /// <summary>
        /// Uses the same key format as the start action, but with this type's name as the prefix.
        /// </summary>
        public override string HandlerKey => CreateHandlerKey(_parameter.GameId);

        protected override void InvokeCore(Remote remote)
        {
            // Only the path is sent; the game id is used locally to match the response.
            remote.Request(new Request(_parameter.Path));
        }

        public override void OnStopUpdateResponse(StopUpdateEventArgs res)
        {
            if (_parameter.GameId == res.instanceInfo_.GameId)
            {
                // Any Return other than the text "0" counts as failure.
                var ret = res.instanceInfo_.Return == Success;
                TrySetResult(ret);
            }
        }
    }
}
