/*
 * Maps Locale to Locale for a content alias. CountryNameToLocaleConverter builds the dictionary
 * instead of default binding.
 */
using System.Collections.Generic;
using Formula.Domain;
using Formula.Services.Platform.Converters;
using Newtonsoft.Json;
using Formula.Data.Game;

namespace Formula.Services.Platform.Data.Contents
{
    public class RegionSettingInfo
    {
        public string ContentAlias { get; set; }

        [JsonConverter(typeof(CountryNameToLocaleConverter))]
        public Dictionary<Locale, Locale> RegionByCountry { get; set; }
    }
}
