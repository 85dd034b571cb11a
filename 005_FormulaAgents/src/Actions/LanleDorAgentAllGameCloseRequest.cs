/*
 * Sends a close-all request to the remote agent with a force flag, then completes the action's
 * boolean result with true once the request call returns.
 */
using PurpleAgentRemote.NetStandard;
using PurpleAgentRemote.NetStandard.protocol.CloseAll;
using System;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentAllGameCloseRequest : LanleDorAgentActionBase<bool>
    {
        private readonly bool _force;

        public LanleDorAgentAllGameCloseRequest(bool force)
        {
            _force = force;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null) throw new ArgumentNullException("remote");
            remote.Request<Request>(new Request(_force));
            // The result is set right after Request returns, without waiting for any reply from
            // the agent.
            TaskCompletionSource.TrySetResult(true);
        }
    }
}
