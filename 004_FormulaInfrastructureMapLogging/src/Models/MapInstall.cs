using Newtonsoft.Json;
using Formula.Infrastructure.MapLogging.Enums;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Install map log entity
    /// </summary>
    public class MapInstall : MapLogEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapInstall"/> class
        /// </summary>
        /// <param name="info">Map information</param>
        public MapInstall(MapInformation info)
            : base(info, MapLogType.Install)
        {
            // Throws if info.MacAddress is null.
            Child = new MacAddressInfo(info.MacAddress);
        }

        /// <summary>
        /// Gets or sets the MAC address info
        /// </summary>
        [JsonProperty("Install")]
        public MacAddressInfo Child { get; set; }
    }
}
