/*
 * One registered device's entry in a status list: a Guid id from device_id, its type and status, a
 * description, and its change and registration times.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class DeviceAuthStatusItem
    {
        [JsonProperty(PropertyName = "device_id")]
        public Guid Id { get; set; }

        [JsonProperty(PropertyName = "device_type")]
        public DeviceType DeviceType { get; set; }

        [JsonProperty(PropertyName = "device_status")]
        public DeviceStatus Status { get; set; }

        /// <summary>
        /// Description, LastChanged and Registered have no JsonProperty and bind by their own
        /// names.
        /// </summary>
        public string Description { get; set; }

        public DateTime LastChanged { get; set; }

        public DateTime Registered { get; set; }
    }
}
