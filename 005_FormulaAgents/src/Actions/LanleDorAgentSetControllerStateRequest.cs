/*
 * Turns input mapping on or off on the agent and completes with true when the controller-state
 * response arrives.
 */
using Formula.Agents.Managers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.SetPurpleControllerState;
using PurpleAgentRemote.protocol.SetPurpleControllerState.Response;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentSetControllerStateRequest : LanleDorAgentBooleanResultActionBase
    {
        readonly bool _state;

        public LanleDorAgentSetControllerStateRequest(bool isEnableInputMapping)
        {
            _state = isEnableInputMapping;
        }

        protected override void InvokeCore(Remote remote)
        {
            if(remote == null)
            {
                throw new System.ArgumentNullException("remote");
            }

            // The boolean is sent as the text "on" or "off".
            var e = new Request(_state ? "on" : "off");
            remote.Request(e);
        }

        public override void OnSetControllerStateResponse(SetPurpleControllerStateArgs res)
        {
            // The response content is not examined; its arrival alone means success.
            TrySetResult(true);
        }
    }
}
