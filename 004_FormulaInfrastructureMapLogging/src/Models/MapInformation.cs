using System;
using Newtonsoft.Json;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Map information
    /// </summary>
    public class MapInformation
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapInformation"/> class
        /// </summary>
        /// <param name="os">Operating system</param>
        /// <param name="store">Store name</param>
        /// <param name="oAuth">OAuth provider</param>
        /// <param name="userGroup1">User group 1</param>
        public MapInformation(string os, string store, string oAuth, string userGroup1)
        {
            // AppId, DeviceId and ClientVersion are not constructor arguments; MapLogger sets them
            // after construction.
            OS = os;
            Store = store;
            Oauth = oAuth;
            UserGroup1 = userGroup1;
        }

        /// <summary>
        /// Gets or sets the operating system
        /// </summary>
        [JsonProperty("os")]
        public string OS { get; set; }

        /// <summary>
        /// Gets or sets the OS version
        /// </summary>
        [JsonProperty("osver")]
        public string OsVersion { get; set; }

        /// <summary>
        /// Gets or sets the device ID
        /// </summary>
        [JsonProperty("did")]
        public string DeviceId { get; set; }

        /// <summary>
        /// Gets or sets the device model
        /// </summary>
        [JsonProperty("md")]
        public string DeviceModel { get; set; }

        /// <summary>
        /// Gets or sets the client version
        /// </summary>
        [JsonProperty("ctver")]
        public string ClientVersion { get; set; }

        /// <summary>
        /// Gets or sets the country code
        /// </summary>
        [JsonProperty("country")]
        public string CountryCode { get; set; }

        /// <summary>
        /// Gets or sets the store name
        /// </summary>
        public string Store { get; set; }

        /// <summary>
        /// Gets or sets the user ID
        /// </summary>
        [JsonProperty("uid")]
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the OAuth provider
        /// </summary>
        public string Oauth { get; set; }

        /// <summary>
        /// Gets or sets the application ID
        /// </summary>
        [JsonProperty("appid")]
        public string AppId { get; set; }

        /// <summary>
        /// Gets or sets the user group 1
        /// </summary>
        [JsonProperty("ug1")]
        public string UserGroup1 { get; set; }

        /// <summary>
        /// Gets or sets the user group 2
        /// </summary>
        [JsonProperty("ug2")]
        public string UserGroup2 { get; set; }

        /// <summary>
        /// Gets or sets the account country
        /// </summary>
        [JsonProperty("account_country")]
        public string AccountCountry { get; set; }

        /// <summary>
        /// Gets or sets the time zone
        /// </summary>
        [JsonIgnore]
        public string TimeZone { get; set; }

        /// <summary>
        /// Gets or sets the MAC address
        /// </summary>
        [JsonIgnore]
        public string MacAddress { get; set; }
    }
}
