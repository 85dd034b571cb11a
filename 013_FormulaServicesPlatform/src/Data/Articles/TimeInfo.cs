/*
 * Post and update times of an article or notice. Both are read and written through
 * UtcDateTimeConverter, and either may be null.
 */
using System;
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.Articles
{
    public class TimeInfo
    {
        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime? PostDateTime { get; set; }

        [JsonConverter(typeof(UtcDateTimeConverter))]
        public DateTime? UpdateDateTime { get; set; }
    }
}
