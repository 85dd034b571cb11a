/*
 * Event push payload: group and channel ids plus the affected member, read from groupUserInfo, on
 * top of the inherited receiver.
 */
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class LimeEventDetail : LimePushDetail
    {
        public string GroupId { get; set; }
        public string ChannelId { get; set; }

        [JsonProperty("groupUserInfo")]
        public GroupUserInfo GroupUser { get; set; }
    }
}
