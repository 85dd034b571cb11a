/*
 * Describes a room's owner: ids, role, name, intro, profile images, theme color, server and
 * moderation flags.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Lime
{
    public sealed class StreamOwnerUserInfo
    {
        [JsonProperty("game_user_id")]
        public string GameUserId { get; set; }
        [JsonProperty("room_user_id")]
        public string RoomUserId { get; set; }
        /// <summary>
        /// The game_code key binds to AppGroupCode, the same mapping the room request and response
        /// use.
        /// </summary>
        [JsonProperty("game_code")]
        public string AppGroupCode { get; set; }
        [JsonProperty("role")]
        public string Role { get; set; }
        [JsonProperty("name")]
        public string Name { get; set; }
        [JsonProperty("intro")]
        public string Intro { get; set; }
        [JsonProperty("profile_image_small")]
        public string ProfileImageSmall { get; set; }
        [JsonProperty("profile_image_large")]
        public string ProfileImageLarge { get; set; }
        [JsonProperty("user_theme_color")]
        public string UserThemeColor { get; set; }
        /// <summary>
        /// Banned and Deported default to false when their keys are missing.
        /// </summary>
        [JsonProperty("banned")]
        public bool Banned { get; set; }
        [JsonProperty("deported")]
        public bool Deported { get; set; }
        [JsonProperty("server_id")]
        public string ServerId { get; set; }
        /// <summary>
        /// The chat restriction end is a raw long, not a DateTime, and a missing key leaves 0.
        /// </summary>
        [JsonProperty("date_restrict_chat_until")]
        public long DateRestrictChatUntil { get; set; }
    }
}
