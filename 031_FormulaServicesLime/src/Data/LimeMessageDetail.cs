/*
 * Chat push payload that adds message identity, sender, group, type fields and a target channel to
 * the localized content it inherits. The Is predicates compare TextType or TextSubType
 * case-insensitively against fixed names, and a null field never matches. HasWebLink combines five
 * of them. GetWebLink checks HasWebLink before building anything, then GetPurpleWebParams picks a
 * TIMER/BOSS or a CHAT/TEXT descriptor, which is serialized as camel-case JSON.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Formula.Services.Lime.Data
{
    public class LimeMessageDetail : LimeLocalizationMessageDetail
    {
        [JsonProperty("guid")]
        public string Id { get; set; }

        public string ChannelId { get; set; }

        [JsonProperty("senderInfo")]
        public SenderInfo Sender { get; set; }

        public string GroupId { get; set; }
        public string GroupImage { get; set; }

        [JsonProperty("type")]
        public string TextType { get; set; }

        [JsonProperty("subType")]
        public string TextSubType { get; set; }

        [JsonProperty("attribute")]
        public string TextAttribute { get; set; }

        public bool DateCreated { get; set; }

        public int Seq { get; set; }

        public string GameUserId { get; set; }

        public string ClassId { get; set; }

        public string AppId { get; set; }

        public bool SystemMessage { get; set; }

        public JObject WebLinkParam { get; set; }

        public GameChannelType GameChannelType { get; set; }

        [JsonProperty("targetChannelId")]
        public string TargetChannelId { get; set; }

        /// <summary>
        /// Returns an empty string when HasWebLink is false. Otherwise, for TextType TIMER with
        /// receiver group user g1 and TargetChannelId c9, the result is
        /// {"type":"TIMER","subType":"BOSS","param":{"groupUserId":"g1","channelId":"c9","serviceAlias":null,"boardAlias":null,"articleId":null}};
        /// null fields stay in because these settings do not drop them.
        /// </summary>
        public string GetWebLink()
        {
            if (!HasWebLink())
                return string.Empty;

            var purpleParams = GetPurpleWebParams();
            var settings = new JsonSerializerSettings { ContractResolver = new Newtonsoft.Json.Serialization.CamelCasePropertyNamesContractResolver() };
        
            return JsonConvert.SerializeObject(purpleParams, settings);
        }

        /// <summary>
        /// TIMER is checked first, and only TIMER messages use TargetChannelId; invite, guild,
        /// promotion and normal messages all produce CHAT/TEXT with ChannelId. A missing receiver
        /// leaves the group user id null.
        /// </summary>
        private PurpleWebParams GetPurpleWebParams()
        {
            if (IsTimer())
            {
                return new PurpleWebParams
                {
                    Type = "TIMER",
                    SubType = "BOSS",
                    Details = new PurpleWebParamDetail
                    {
                        GroupUserId = Receiver?.GroupUserId,
                        ChannelId = TargetChannelId
                    }
                };
            }

            return new PurpleWebParams
            {
                Type = "CHAT",
                SubType = "TEXT",
                Details = new PurpleWebParamDetail
                {
                    GroupUserId = Receiver?.GroupUserId,
                    ChannelId = ChannelId
                }
            };
        }

        /// <summary>
        /// INVITE and TIMER are tested on TextType, NORMAL and PROMOTION on TextSubType, and guild
        /// needs both a PUBLISH type and a guild subtype; IMAGE and NEMO messages get a link only
        /// when their subtype is NORMAL or PROMOTION.
        /// </summary>
        public bool HasWebLink()
        {
            return IsNormal() || IsInvite() || IsTimer() || IsGuild() || IsPromotion();
        }

        public bool IsImage() =>
            string.Equals(TextType, "IMAGE", StringComparison.OrdinalIgnoreCase);

        public bool IsNemo() =>
            string.Equals(TextType, "NEMO", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Needs TextType PUBLISH plus one of five guild subtypes: PUBLISH with GUILD_UNION gives
        /// true, while INVITE with GUILD gives false.
        /// </summary>
        public bool IsGuild() =>
            IsPublish() && (string.Equals(TextSubType, "GUILD", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(TextSubType, "GUILD_UNION", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(TextSubType, "GUILD_FEDERATION", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(TextSubType, "GUILD_FEDERATION2", StringComparison.OrdinalIgnoreCase) ||
                            string.Equals(TextSubType, "GUILD_FRIENDLY", StringComparison.OrdinalIgnoreCase));

        public bool IsPublish() => 
            string.Equals(TextType, "PUBLISH", StringComparison.OrdinalIgnoreCase);

        public bool IsTimer() => 
            string.Equals(TextType, "TIMER", StringComparison.OrdinalIgnoreCase);

        public bool IsInvite() => 
            string.Equals(TextType, "INVITE", StringComparison.OrdinalIgnoreCase);

        public bool IsNormal() => 
            string.Equals(TextSubType, "NORMAL", StringComparison.OrdinalIgnoreCase);

        public bool IsPromotion() =>
            string.Equals(TextSubType, "PROMOTION", StringComparison.OrdinalIgnoreCase);

        /// <summary>
        /// Null fields print as empty text, for example "Type: , SubType: NORMAL".
        /// </summary>
        public override string ToString()
        {
            return $"Type: {TextType}, SubType: {TextSubType}";
        }
    }
}
