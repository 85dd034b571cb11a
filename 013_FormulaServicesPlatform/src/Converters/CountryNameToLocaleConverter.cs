/*
 * Serializes a Locale-to-Locale map as JSON pairs of country names and reads the same shape back.
 * Both directions translate each Locale through its CountryAttribute. WriteJson groups entries by
 * the country of the value locale and lists the countries of the key locales under it. ReadJson
 * uses a static reverse lookup to turn each name back into a Locale. Entries whose locale has no
 * country, and names that match no Locale, are dropped. An exception during reading yields an
 * empty map, and one during writing leaves nothing written.
 */
using Formula.Core.Extensions;
using Formula.Attributes;
using Formula.Domain;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Formula.Services.Platform.Converters
{
    public class CountryNameToLocaleConverter : JsonConverter<Dictionary<Locale, Locale>>
    {
        /// <summary>
        /// Built once from each Locale member that has a non-empty CountryAttribute country.
        /// ToDictionary throws during type initialization if two members share a country name.
        /// </summary>
        private static readonly Dictionary<string, Locale> _cachedCountryNameToLocaleDictionary =
            Enum.GetValues(typeof(Locale))
            .OfType<Locale>()
            .Select(x => (CountryName: x.GetAttribute<CountryAttribute>()?.Country, x))
            .Where(x => !string.IsNullOrEmpty(x.Item1))
            .ToDictionary(x => x.CountryName, x => x.x);
        

        public override void WriteJson(JsonWriter writer, Dictionary<Locale, Locale> locales, JsonSerializer serializer)
        {
            if (locales is null || serializer is null || writer is null) return;

            try
            {
                // Example: {A→M, B→M} with countries "a", "b" and "m" serializes as one pair with
                // key "m" and value ["a","b"]. Each KeyValuePair is written as an object with Key
                // and Value properties.
                IEnumerable<KeyValuePair<string, string[]>> groups = locales.GroupBy(x => x.Value.GetAttribute<CountryAttribute>()?.Country)
                    .Where(group => !string.IsNullOrEmpty(group.Key))
                    .Select(group => new KeyValuePair<string, string[]>(group.Key, group.Select(item => item.Key.GetAttribute<CountryAttribute>()?.Country).Where(x => !string.IsNullOrEmpty(x)).ToArray()));

                serializer.Serialize(writer, groups);
            }
            catch (Exception)
            {
                /* For debugging purpose only */
            }
        }

        public override Dictionary<Locale, Locale> ReadJson(JsonReader reader, Type objectType, Dictionary<Locale, Locale> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (serializer is null || reader is null) return new Dictionary<Locale, Locale>();

            try
            {
                // Expects the shape that WriteJson produces. A JSON null deserializes to null
                // here, and an empty map is returned.
                IEnumerable<KeyValuePair<string, string[]>> groups = serializer.Deserialize<IEnumerable<KeyValuePair<string, string[]>>>(reader);
                if (groups is null) return new Dictionary<Locale, Locale>();

                Dictionary<Locale, Locale> locales = new Dictionary<Locale, Locale>();

                foreach (KeyValuePair<string, string[]> group in groups)
                {
                    // An unknown group name skips the whole group, and an unknown country inside a
                    // group is skipped on its own. A null name makes TryGetValue throw, and the
                    // catch then returns an empty map.
                    if (_cachedCountryNameToLocaleDictionary.TryGetValue(group.Key, out Locale mainLocale))
                    {
                        foreach (string country in group.Value)
                        {
                            if (_cachedCountryNameToLocaleDictionary.TryGetValue(country, out Locale locale))
                            {
                                // Add throws if a country appears twice, even under different
                                // groups. The catch then discards the whole map, not only the
                                // duplicate.
                                locales.Add(locale, mainLocale);
                            }
                        }
                    }
                }

                return locales;
            }
            catch (Exception)
            {
                /* For debugging purpose only */
            }

            return new Dictionary<Locale, Locale>();
        }
    }
}
