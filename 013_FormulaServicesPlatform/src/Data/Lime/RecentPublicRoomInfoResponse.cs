/*
 * Binds one public room record from snake_case JSON, including its owner in StreamOwnerUserInfo
 * and its live stream in StreamInfo. Every field is passed through as received; nothing here
 * converts, validates or derives values.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Lime
{
    public sealed class RecentPublicRoomInfoResponse
    {
        [JsonProperty("room_id")]
        public string RoomId { get; set; }
        [JsonProperty("game_code")]
        public string AppGroupCode { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("description")]
        public string Description { get; set; }
        /// <summary>
        /// The counts are longs, so a missing key leaves 0, not null.
        /// </summary>
        [JsonProperty("member_count")]
        public long MemberCount { get; set; }
        [JsonProperty("watching_count")]
        public long WatchingCount { get; set; }
        [JsonProperty("view_count")]
        public long ViewCount { get; set; }
        /// <summary>
        /// The date fields are raw long numbers with no conversion to DateTime, so callers must
        /// interpret them.
        /// </summary>
        [JsonProperty("date_created")]
        public long DateCreated { get; set; }
        /// <summary>
        /// Missing boolean keys such as closed, vod_published, allow_chat and hide deserialize as
        /// false.
        /// </summary>
        [JsonProperty("closed")]
        public bool Closed { get; set; }
        [JsonProperty("vod_published")]
        public bool VodPublished { get; set; }
        [JsonProperty("topic_name")]
        public string TopicName { get; set; }
        [JsonProperty("stream_status")]
        public string StreamStatus { get; set; }
        /// <summary>
        /// ThumbnailUrl and InviteLinkUrl are strings, not Uri, so any text is accepted.
        /// </summary>
        [JsonProperty("thumbnail_url")]
        public string ThumbnailUrl { get; set; }
        [JsonProperty("invite_link_url")]
        public string InviteLinkUrl { get; set; }
        /// <summary>
        /// Elapsed and remaining seconds are kept as raw longs, with no check on sign or range.
        /// </summary>
        [JsonProperty("elapsed_second")]
        public long ElapsedSecond { get; set; }
        [JsonProperty("close_remain_second")]
        public long CloseRemainSecond { get; set; }
        [JsonProperty("date_reserved")]
        public long DateReserved { get; set; }
        [JsonProperty("date_stream_start")]
        public long DateStreamStart { get; set; }
        [JsonProperty("allow_chat")]
        public bool AllowChat { get; set; }
        [JsonProperty("date_first_created")]
        public long DateFirstCreated { get; set; }
        [JsonProperty("hide")]
        public bool Hide { get; set; }
        [JsonProperty("channel_id")]
        public string ChannelId { get; set; }
        [JsonProperty("channel_type")]
        public string ChannelType { get; set; }
        /// <summary>
        /// The nested owner and stream objects stay null when their keys are absent.
        /// </summary>
        [JsonProperty("owner_user_info")]
        public StreamOwnerUserInfo OwnerUserInfo { get; set; }
        [JsonProperty("stream_info")]
        public StreamInfo StreamInfo { get; set; }
    }
}
