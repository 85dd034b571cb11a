/*
 * Reads a menu list from a JSON string value, which may hold either embedded JSON with a "menus"
 * array or a comma-separated list of names. ReadJson hands the string to TryParse first and splits
 * it on commas only when TryParse returns null. A token that is not a string makes ReadJson return
 * null. Because CanConvert is false, Json.NET applies this converter only where it is attached by
 * attribute.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Formula.Data.Menu;
using Formula.Services.Platform.Data.AppConfigs;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Linq;

namespace Formula.Services.Platform.Converters
{
    public class CsvToGnbMenuConverter : JsonConverter
    {
        public override void WriteJson(JsonWriter writer, object value,
            JsonSerializer serializer)
        {
        }

        public override object ReadJson(JsonReader reader, Type objectType,
            object existingValue, JsonSerializer serializer)
        {
            var value = (reader?.Value as string);

            if (value != null)
            {
                try
                {
                    // Example: "home, shop" is not JSON, so TryParse returns null and this yields
                    // two entries, "home" and "shop", both with MenuStatus.Show. An empty string
                    // yields one entry with an empty name.
                    var result = TryParse(value) ?? value
                        .Split(',')
                        .Select(x => new GnbMenuInfo(x.Trim(), MenuStatus.Show));

                    return result;
                }
                catch (Exception)
                {
                }
            }

            return null;
        }

        public override bool CanConvert(Type objectType)
        {
            return false;
        }

        private IEnumerable<GnbMenuInfo> TryParse(string jsonStr)
        {
            try
            {                
                // nameof gives "Menus", so the key is "menus". ContainsKey compares
                // case-sensitively, so the ignore-case lookup below only runs when that exact key
                // is present.
                var menuKey = nameof(IAppConfig.Menus).ToLower();
                var json = JObject.Parse(jsonStr);            

                if (json.ContainsKey(menuKey))
                {
                    var menus = json.GetValue(menuKey, StringComparison.OrdinalIgnoreCase);
                    return menus?.Select(x => x.ToObject<GnbMenuInfo>());
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public override bool CanRead { get; } = true;
    }
}
