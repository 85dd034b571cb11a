using Newtonsoft.Json;
using Formula.Infrastructure.MapLogging.Enums;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Start map log entity
    /// </summary>
    public class MapStart : MapLogEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapStart"/> class
        /// </summary>
        /// <param name="info">Map information</param>
        public MapStart(MapInformation info)
            : base(info, MapLogType.Start)
        {
            // Throws if info.MacAddress is null, so every heartbeat also needs the MAC address to
            // be set.
            Child = new MacAddressInfo(info.MacAddress);
        }

        /// <summary>
        /// Gets or sets the MAC address info
        /// </summary>
        [JsonProperty("Start")]
        public MacAddressInfo Child { get; set; }
    }
}
