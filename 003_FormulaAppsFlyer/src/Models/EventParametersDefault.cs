/*
 * Default fields attached to every in-app event: session ID, UTC timestamp, package name, OS and
 * its version, network type, audio device ID, country code and app version, each under a
 * snake_case JSON name. The service serializes this object to a JObject and merges the caller's
 * parameters over it, so a caller key with the same name replaces the default.
 */
using Newtonsoft.Json;

namespace Formula.AppsFlyer.Models
{
    internal class EventParametersDefault
    {
        public EventParametersDefault(string sessionId, string timestamp, string package, string deviceOs, string osVersion, string networkType, string deviceId, string countryCode, string version)
        {
            SessionId = sessionId;
            Timestamp = timestamp;
            Package = package;
            DeviceOs = deviceOs;
            OsVersion = osVersion;
            NetworkType = networkType;
            DeviceId = deviceId;
            CountryCode = countryCode;
            Version = version;
        }

        [JsonProperty("session_id")]
        public string SessionId { get; set; }

        [JsonProperty("timestamp")]
        public string Timestamp { get; set; }

        [JsonProperty("package")]
        public string Package { get; set; }

        [JsonProperty("device_os")]
        public string DeviceOs { get; set; }

        [JsonProperty("os_version")]
        public string OsVersion { get; set; }

        [JsonProperty("network_type")]
        public string NetworkType { get; set; }

        [JsonProperty("device_id")]
        public string DeviceId { get; set; }

        [JsonProperty("country_code")]
        public string CountryCode { get; set; }

        /// <summary>
        /// The app version is published under the name game_version.
        /// </summary>
        [JsonProperty("game_version")]
        public string Version { get; set; }
    }
}
