/*
 * Holds a single count, read from total_count as an int.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class GetCountResult
    {
        [JsonProperty(PropertyName = "total_count")]
        public int TotalCount { get; set; }
    }
}
