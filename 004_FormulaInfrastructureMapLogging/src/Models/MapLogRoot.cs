using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Map log root container
    /// </summary>
    public class MapLogRoot
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapLogRoot"/> class
        /// </summary>
        public MapLogRoot()
        {
            // Every log root holds exactly one entity, but it is still serialized under "log" as a
            // list.
            Logs = new List<MapLogEntity>();
        }

        /// <summary>
        /// Gets the logs
        /// </summary>
        [JsonProperty("log")]
        public List<MapLogEntity> Logs { get; }
    }
}
