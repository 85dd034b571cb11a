/*
 * Serializes a common box message to JSON and sends it to the fixed "PurpleBox" destination with
 * the given box code. It reports success once the request is handed to the remote.
 */
using Formula.Agents.Managers;
using Formula.Agents.Models;
using Formula.Services.Platform.Helpers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.Common;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentPurpleBoxMessageRequest : LanleDorAgentBooleanResultActionBase
    {
        private const string Dest = "PurpleBox";
        readonly PurpleBoxCommonMessage _message;
        readonly string _purpleBoxCode;
        public LanleDorAgentPurpleBoxMessageRequest(string purpleBoxCode, PurpleBoxCommonMessage message)
        {
            _purpleBoxCode = purpleBoxCode;
            _message = message;
        }

        protected override void InvokeCore(Remote remote)
        {
            if(remote == null)
            {
                throw new System.ArgumentNullException(nameof(remote));
            }

            // Formatting.None produces compact JSON with no indentation or line breaks.
            var jsonMessage = JsonConvertHelper.ToJsonString(_message, Newtonsoft.Json.Formatting.None);
            // The box code fills the second argument; the last two arguments are empty strings.
            remote.Request(new Request(Dest, _purpleBoxCode, jsonMessage, "Purple", "", ""));
            TrySetResult(true);
        }
    }
}
