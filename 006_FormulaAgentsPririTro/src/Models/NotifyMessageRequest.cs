/*
 * Request that carries a batch of notifications under "msg".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Formula.Agents.PririTro.Models
{
    public class NotifyMessageRequest : RequestBase
    {
        [JsonProperty("msg")]
        public IList<NotifyMessage> Messages { get; set; }
    }
}
