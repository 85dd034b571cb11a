/*
 * Request body shared by the first-open, session and in-app posts. The constructor wraps the
 * device ID in a single custom entry, and stamps a new request ID and the current Unix time in
 * seconds. Event fields stay null unless they are given, and with the service's null-ignoring
 * settings they are left out of launch requests.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;

namespace Formula.AppsFlyer.Models
{
    public class RequestData
    {
        public RequestData(string deviceId, string deviceOsVersion, string deviceModel, string appVersion,
            string eventName = null, IDictionary<string, object> eventParameters = null, JObject eventCustomParameters = null)
        {
            DeviceIds = new List<DeviceInfo>
            {
                new DeviceInfo("custom", deviceId)
            };

            EventName = eventName;
            EventParameters = eventParameters;
            EventCustomParameters = eventCustomParameters;
            DeviceOsVersion = deviceOsVersion;
            DeviceModel = deviceModel;
            AppVersion = appVersion;

            RequestId = Guid.NewGuid().ToString("D");
            TimeStamp = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        }

        [JsonProperty("request_id")]
        public string RequestId { get; set; }

        [JsonProperty("device_ids")]
        public IEnumerable<DeviceInfo> DeviceIds { get; set; }

        [JsonProperty("timestamp")]
        public long TimeStamp { get; set; }

        [JsonProperty("device_os_version")]
        public string DeviceOsVersion { get; set; }

        [JsonProperty("device_model")]
        public string DeviceModel { get; set; }

        /// <summary>
        /// Never set by the constructor, so it serializes as false unless assigned afterwards.
        /// </summary>
        [JsonProperty("limit_ad_tracking")]
        public bool LimitAdTracking { get; set; }

        [JsonProperty("app_version")]
        public string AppVersion { get; set; }

        [JsonProperty("event_name")]
        public string EventName { get; set; }

        /// <summary>
        /// The service passes null here and sends its parameters through event_custom_parameters
        /// instead.
        /// </summary>
        [JsonProperty("event_parameters")]
        public IDictionary<string, object> EventParameters { get; set; }

        [JsonProperty("event_custom_parameters")]
        public JObject EventCustomParameters { get; set; }
    }
}
