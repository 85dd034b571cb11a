/*
 * Describes one live stream of a room: its id, URL, type, timing, view count, frame size, frame
 * rate and quality.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Lime
{
    public sealed class StreamInfo
    {
        [JsonProperty("stream_id")]
        public string StreamId { get; set; }
        [JsonProperty("url")]
        public string Url { get; set; }
        [JsonProperty("type")]
        public string Type { get; set; }
        /// <summary>
        /// Start date, end date and stream seconds are raw longs with no conversion to time types.
        /// </summary>
        [JsonProperty("start_date")]
        public long StartDate { get; set; }
        [JsonProperty("end_date")]
        public long EndDate { get; set; }
        [JsonProperty("stream_second")]
        public long StreamSecond { get; set; }
        [JsonProperty("view_count")]
        public long ViewCount { get; set; }
        /// <summary>
        /// Height, width and fps are longs, and a missing key leaves 0.
        /// </summary>
        [JsonProperty("height")]
        public long Height { get; set; }
        [JsonProperty("width")]
        public long Width { get; set; }
        [JsonProperty("fps")]
        public long Fps { get; set; }
        [JsonProperty("video_quality")]
        public string VideoQuality { get; set; }
        /// <summary>
        /// Supported qualities arrive as a single string, not an array, and are not split here.
        /// </summary>
        [JsonProperty("supported_video_quality")]
        public string SupportedVideoQuality { get; set; }
    }
}
