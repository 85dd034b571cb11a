/*
 * Reads a flat JSON object of localized names into an L10NName, storing the "default" property as
 * the fallback text and each other non-empty property name as a language key; writing is
 * unsupported.
 */
using System;
using System.Collections.Generic;
using Formula.Services.Platform.Data.Partners;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    /// <summary>
    /// Formula API 에 정의된 <see cref="L10NName"/>타입을 <see cref="Dictionary{TKey,TValue}"/> 의 형태로 변환시켜 역직렬화하는 컨버터.
    /// </summary>
    public class PartnersL10NToDictionaryConverter : JsonConverter<L10NName>
    {
        /// <inheritdoc />
        public override void WriteJson(JsonWriter writer, L10NName value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        public override L10NName ReadJson(JsonReader reader, Type objectType, L10NName existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader == null || serializer == null)
                return default;

            // A JSON null yields a null L10NName rather than an empty one.
            if (reader.TokenType == JsonToken.Null)
                return default;

            var result = new L10NName { L10NLanguages = new Dictionary<string, string>() };
            // Property names and their values alternate, so each pass reads one name and then its
            // value with an inner Read.
            while (reader.Read())
            {
                // Stopping on EndObject leaves the reader on the object's closing token.
                if (reader.TokenType == JsonToken.EndObject)
                    break;

                // Example: {"default":"Sword","ko":"검"} gives Default "Sword" and
                // L10NLanguages["ko"] = "검".
                if (reader.Value is string value && value == DefaultKey)
                {
                    if (reader.Read())
                        result.Default = reader.Value as string;

                    continue;
                }

                var l10NLanguage = reader.Value as string;
                if (string.IsNullOrEmpty(l10NLanguage))
                    continue;

                // A value that is not a string is stored as null under its key.
                if (reader.Read())
                    result.L10NLanguages[l10NLanguage] = reader.Value as string;
            }

            return result;
        }

        /// <summary>
        /// 기본(Default) 번역에 사용되는 key 값
        /// </summary>
        private const string DefaultKey = "default";
    }
}
