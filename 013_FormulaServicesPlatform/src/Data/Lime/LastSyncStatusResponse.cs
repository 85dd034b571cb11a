/*
 * Reports the last syncing device, the last checkpoint time and the current SyncStatus.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Formula.Services.Platform.Data.Lime
{
    public sealed class LastSyncStatusResponse
    {
        public string LastDeviceId { get; set; }
        /// <summary>
        /// The time is nullable, so a missing or null value stays null instead of failing in
        /// IsoDateTimeConverter.
        /// </summary>
        [JsonConverter(typeof(IsoDateTimeConverter))]
        public DateTime? LastCheckpointTime { get; set; }
        public SyncStatus SyncStatus { get; set; }
    }
}
