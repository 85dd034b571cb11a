/*
 * Clears the remote's account, stops the remote if it is alive, and reports success whether or not
 * a stop was needed.
 */
using PurpleAgentRemote;
using PurpleAgentRemote.protocol;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentStop : LanleDorAgentBooleanResultActionBase
    {
        protected override void InvokeCore(Remote remote)
        {
			remote.Account = string.Empty;
			if (remote.IsAlive())
                remote.Stop();

            TrySetResult(true);
        }
    }
}
