/*
 * Holds a feature record with an id, a description and optional start and end times, and renders
 * them as one comma-separated text.
 */
using Newtonsoft.Json;
using System;
using System.Text;

namespace Formula.Services.Platform.Data
{
    public class CompassUserFeatureResponse
    {
        [JsonProperty(PropertyName = "id")]
        public CompassUserFeatureId Id { get; set; }

        [JsonProperty(PropertyName = "description")]
        public string Description { get; set; }

        [JsonProperty(PropertyName = "start_at")]
        public DateTime? StartAt { get; set; }

        [JsonProperty(PropertyName = "end_at")]
        public DateTime? EndAt { get; set; }

        public override string ToString()
        {
            var sb = new StringBuilder();
            sb.Append($"{nameof(Id)}={Id}, ");
            sb.Append("Description=" + Description + ", ");
            // A missing time prints as the literal null, and a set time uses the yyyy-MM-dd
            // HH:mm:ss pattern. Id prints through its own ToString, and a null Description leaves
            // nothing after "Description=".
            sb.Append("StartAt=" + (StartAt.HasValue ? StartAt.Value.ToString("yyyy-MM-dd HH:mm:ss") : "null") + ", ");
            sb.Append("EndAt=" + (EndAt.HasValue ? EndAt.Value.ToString("yyyy-MM-dd HH:mm:ss") : "null"));

            return sb.ToString();
        }
    }
}
