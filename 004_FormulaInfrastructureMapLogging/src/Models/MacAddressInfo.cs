using System;
using Newtonsoft.Json;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// MAC address information
    /// </summary>
    public class MacAddressInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MacAddressInfo"/> class
        /// </summary>
        /// <param name="macAddress">The MAC address</param>
        public MacAddressInfo(string macAddress)
        {
            // A null MAC address throws here, so start and install records require Info.MacAddress
            // to be set first.
            MacAddress = macAddress ?? throw new ArgumentNullException(nameof(macAddress));
        }

        /// <summary>
        /// Gets the MAC address
        /// </summary>
        [JsonProperty("adid")]
        public string MacAddress { get; }
    }
}
