using System;
using Newtonsoft.Json;
using Formula.Infrastructure.MapLogging.Enums;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Map log entity
    /// </summary>
    public class MapLogEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapLogEntity"/> class
        /// </summary>
        /// <param name="info">Map information</param>
        /// <param name="logType">Log type</param>
        public MapLogEntity(MapInformation info, MapLogType logType)
        {
            Info = info ?? throw new ArgumentNullException(nameof(info));
            LogType = logType;
            // The log ID is the enum's numeric value, for example Start gives 1003 and End gives
            // 1004.
            LogId = (int)logType;
            // When no time zone is set, "Etc/UTC" is used, and Time below is then taken in UTC.
            Timezone = info.TimeZone ?? "Etc/UTC";
            // The timestamp is taken when the entity is constructed, not when it is sent.
            Time = GetTime();
        }

        /// <summary>
        /// Gets the map information
        /// </summary>
        public MapInformation Info { get; }

        /// <summary>
        /// Gets the log ID
        /// </summary>
        [JsonProperty("logid")]
        public int LogId { get; }

        /// <summary>
        /// Gets the log type
        /// </summary>
        [JsonIgnore]
        public MapLogType LogType { get; }

        /// <summary>
        /// Gets the sequence number
        /// </summary>
        [JsonProperty("seq")]
        public int Sequence { get; internal set; }

        /// <summary>
        /// Gets the time
        /// </summary>
        public string Time { get; }

        /// <summary>
        /// Gets the timezone
        /// </summary>
        public string Timezone { get; }

        /// <summary>
        /// Gets the user number data
        /// </summary>
        [JsonProperty("user_n")]
        internal System.Collections.Generic.IDictionary<string, long> UserNumber => MapUserNumberData?.Values;

        /// <summary>
        /// Gets the user string data
        /// </summary>
        [JsonProperty("user_s")]
        internal System.Collections.Generic.IDictionary<string, string> UserString => MapUserStringData?.Values;

        /// <summary>
        /// Gets or sets the map user number data
        /// </summary>
        [JsonIgnore]
        public MapUserNumberProps MapUserNumberData { get; set; }

        /// <summary>
        /// Gets or sets the map user string data
        /// </summary>
        [JsonIgnore]
        public MapUserStringProps MapUserStringData { get; set; }

        private string GetTime()
        {
            DateTime now = Info.TimeZone == null ? DateTime.UtcNow : DateTime.Now;

            // The ';' separators are formatted and then replaced, so the output always uses '-'
            // and ':', for example "2020-01-31 13:05:09.123", whatever the culture's date and time
            // separators are.
            return $"{now.ToString("yyyy;MM;dd").Replace(";", "-")} {now.ToString("HH;mm;ss.fff").Replace(";", ":")}";
        }
    }
}
