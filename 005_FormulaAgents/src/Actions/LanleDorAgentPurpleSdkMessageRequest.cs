/*
 * Sends a raw message string to a destination id, tagged with an instance name and app group code.
 * It reports success as soon as the request is handed to the remote.
 */
using Formula.Agents.Managers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.Common;
using System;


namespace Formula.Agents.Actions
{
    public class LanleDorAgentPurpleSdkMessageRequest : LanleDorAgentBooleanResultActionBase
    {
        readonly string _destId;
        readonly string _message;
        readonly string _instanceName;
        readonly string _appGroupCode;

        public LanleDorAgentPurpleSdkMessageRequest(string destId, string message, string instanceName, string appGroupCode)
        {
            _destId = destId;
            _message = message;
            _instanceName = instanceName;
            _appGroupCode = appGroupCode;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }
            // Unlike the box message, the second argument is empty and the message is passed as
            // given, not serialized; the instance name and app group code fill the last two slots.
            var e = new Request(_destId, string.Empty, _message, "Purple", _instanceName, _appGroupCode);
            remote.Request(e);
            TrySetResult(true);
        }
    }
}
