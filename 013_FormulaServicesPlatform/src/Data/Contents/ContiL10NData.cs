/*
 * Holds localized text as string key-value pairs, read by Newtonsoft.Json from the JSON property
 * "l10nData".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    public class ContiL10NData
    {
        [JsonProperty("l10nData")]
        public IEnumerable<KeyValuePair<string, string>> L10NData { get; set; }
    }
}
