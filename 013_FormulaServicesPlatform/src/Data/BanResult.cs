/*
 * Holds a ban list reply read from JSON. The constructor creates Bans because the property has no
 * setter, so Json.NET adds the deserialized items into that existing list.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data
{
    public class BanResult
    {
        public BanResult()
        {
            Bans = new List<Ban>();
        }

        [JsonProperty(PropertyName = "total_count")]
        public string TotalCount { get; set; }

        [JsonProperty(PropertyName = "bans")]
        public List<Ban> Bans { get; }
    }
}
