/*
 * Holds a front banner configuration read from JSON: a numeric version and the banner entries
 * under "frontBannerDatas".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Contents
{
    public class FrontBannerConfig
    {
        [JsonProperty("version")]
        public long version { get; set; }

        [JsonProperty("frontBannerDatas")]
        public IEnumerable<FrontBanner> FrontBanners { get; set; }
    }
}
