using System;
using Newtonsoft.Json;
using Formula.Infrastructure.MapLogging.Enums;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Custom map log entity
    /// </summary>
    public class MapCustom : MapLogEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapCustom"/> class
        /// </summary>
        /// <param name="info">Map information</param>
        /// <param name="child">Custom detail</param>
        public MapCustom(MapInformation info, MapCustomDetail child)
            : base(info, MapLogType.Custom)
        {
            // A custom record must always carry its detail; it is serialized under the "Custom"
            // key.
            Child = child ?? throw new ArgumentNullException(nameof(child));
        }

        /// <summary>
        /// Gets or sets the custom detail
        /// </summary>
        [JsonProperty("Custom")]
        public MapCustomDetail Child { get; set; }
    }
}
