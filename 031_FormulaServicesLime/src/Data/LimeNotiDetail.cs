/*
 * Notification push payload, with its id read from notiId, a sender, type fields, a creation time
 * read through UtcDateTimeConverter and web link parameters, on top of the inherited content,
 * optional data and receiver. StompClientHandler deserializes into it for every push type other
 * than message and event.
 */
using System;
using Formula.Services.Lime.Data.Converters;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Formula.Services.Lime.Data
{
    public class LimeNotiDetail : LimeLocalizationMessageDetail
    {
        [JsonProperty("notiId")]
        public string Id { get; set; }

        [JsonProperty("senderInfo")]
        public SenderInfo Sender { get; set; }

        [JsonProperty("type")]
        public string TextType { get; set; }

        [JsonProperty("subType")]
        public string TextSubType { get; set; }

        [JsonProperty("attribute")]
        public string TextAttribute { get; set; }

        [JsonConverter(typeof(UtcDateTimeConverter))]
        [JsonProperty("dateCreated")]
        public DateTime CreatedAt { get; set; }

        public JObject WebLinkParam { get; set; }
    }
}
