using Newtonsoft.Json;
using Formula.Infrastructure.MapLogging.Enums;

namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// End map log entity
    /// </summary>
    public class MapEnd : MapLogEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MapEnd"/> class
        /// </summary>
        /// <param name="info">Map information</param>
        public MapEnd(MapInformation info)
            : base(info, MapLogType.End)
        {
            // An empty object, so the "End" key is serialized as {} rather than null.
            Child = new object();
        }

        /// <summary>
        /// Gets the child object
        /// </summary>
        [JsonProperty("End")]
        public object Child { get; }
    }
}
