/*
 * Closes the remote if it is alive, clears its account and reports success at once. A later
 * socket-close callback also reports true.
 */
using PurpleAgentRemote;
using PurpleAgentRemote.protocol;
using System;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentDisconnect : LanleDorAgentBooleanResultActionBase
    {
        protected override void InvokeCore(Remote remote)
        {
            if(remote.IsAlive()) 
                remote.Close();

            remote.Account = String.Empty;
            TrySetResult(true);
        }

        public override void OnWebSocketClose()
        {
            TrySetResult(true);
        }
    }
}
