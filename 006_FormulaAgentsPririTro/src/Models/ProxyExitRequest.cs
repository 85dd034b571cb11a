/*
 * Message telling the proxy to exit, sent by PurpleOnProxyManager.Close; its "cmd" is fixed to
 * Exit.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class ProxyExitRequest
    {
        public ProxyExitRequest()
        {
            Code = ProxyCommandCode.Exit;
        }

        [JsonProperty("cmd")]
        public ProxyCommandCode Code { get; }
    }
}
