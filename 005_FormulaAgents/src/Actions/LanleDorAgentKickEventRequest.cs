/*
 * Sends a kick-event request with the fixed kick type "allgameapps" and reports success once it is
 * handed to the remote, without waiting for any kick response.
 */
using Formula.Agents.Managers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.KickEvent;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentKickEventRequest : LanleDorAgentBooleanResultActionBase
    {
        private const string AllGameAppsKickType = "allgameapps";

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new System.ArgumentNullException(nameof(remote));
            }

            var req = new Request(AllGameAppsKickType);
            remote.Request(req);
            TrySetResult(true);
        }

    }
}
