/*
 * Generic page of character records: an optional total count from "total_count" and the items from
 * "contents".
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Character
{
    public class CharacterData<T>
    {
        [JsonProperty("total_count")]
        public int? TotalCount { get; set; }

        [JsonProperty("contents")]
        public IEnumerable<T> CharacterInfos { get; set; }
    }
}
