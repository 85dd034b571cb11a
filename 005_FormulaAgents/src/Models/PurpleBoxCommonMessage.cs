/*
 * Outgoing message shape serialized by Newtonsoft.Json under the keys cmd, callback, arg and
 * token.
 */
using Newtonsoft.Json;

namespace Formula.Agents.Models
{
    public class PurpleBoxCommonMessage
    {
        /// <summary>
        /// Only the command is required. Unless the serializer is set to ignore nulls, omitted
        /// values are written as JSON null.
        /// </summary>
        public PurpleBoxCommonMessage(string cmd, string callback = null, string arg = null, string token = null)
        {
            Command = cmd;
            Callback = callback;
            Arguments = arg;
            Token = token;
        }

        [JsonProperty("cmd")]
        public string Command { get; set; }

        [JsonProperty("callback")]
        public string Callback { get; set; }

        [JsonProperty("arg")] // nullable, not required
        public string Arguments { get; set; }

        [JsonProperty("token")] // nullable, not required
        public string Token { get; set; }
    }
}
