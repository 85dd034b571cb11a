/*
 * Sends the in-game overlay and restore flags to the agent and reports success as soon as the
 * request is handed to the remote.
 */
using System;
using Formula.Agents.Managers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.UseGameOverlay;
using PurpleAgentRemote.protocol.UseGameOverlay.Response;

namespace Formula.Agents.Actions
{
    public class LanleDorAgentUseInGameOverlayRequest : LanleDorAgentBooleanResultActionBase
    {
	    readonly bool _useInGameOverlay;
	    readonly bool _restore;

        public LanleDorAgentUseInGameOverlayRequest(bool useInGameOverlay, bool restore)
        {
	        _useInGameOverlay = useInGameOverlay;
	        _restore = restore;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            remote.Request(new Request(_useInGameOverlay, _restore));
            // No overlay response is awaited, so true means only that the request was issued.
            TrySetResult(true);
        }
    }
}
