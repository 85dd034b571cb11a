/*
 * Converts between LegacyGamePod sequences and JSON arrays of title strings, using one static
 * title-to-pod dictionary in both directions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Formula.Core.Attributes;
using Formula.Core.Extensions;
using Formula.Data.Extensions;
using Formula.Data.Game;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    /// <inheritdoc />
    /// <summary>
    /// Json 문자열 배열을 <see cref="IEnumerable{T}" />로 변환합니다.
    /// </summary>
    public class StringTitleToGamePodCollectionConverter : JsonConverter<IEnumerable<LegacyGamePod>>
    {
        /// <inheritdoc />
        /// <summary>
        /// Json 포맷으로 변환합니다.
        /// </summary>
        public override void WriteJson(JsonWriter writer, IEnumerable<LegacyGamePod> value, JsonSerializer serializer)
        {
            if (value == null || serializer == null || writer == null)
                return;

            try
            {
                // Finds each pod's title by scanning the cached dictionary for a matching value.
                // An unmatched pod yields a default pair with a null key, which the Where filter
                // then drops.
                var titles = value
                    .Select(gamePod =>
                        _cachedGamePodTitleDictionary.FirstOrDefault(x => x.Value == gamePod).Key)
                    .Where(x => !string.IsNullOrEmpty(x))
                    .ToArray();

                // The output is a plain string array, for example ["A","B"], which ReadJson can
                // read back.
                serializer.Serialize(writer, titles);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// String을 <see cref="LegacyGamePod"/>로 변환합니다.
        /// </summary>
        /// <returns><see cref="LegacyGamePod"/> 배열</returns>
        public override IEnumerable<LegacyGamePod> ReadJson(JsonReader reader, Type objectType,
            IEnumerable<LegacyGamePod> existingValue, bool hasExistingValue, JsonSerializer serializer)
        {
            if (serializer == null || reader == null)
                return default;

            try
            {
                // A JSON null makes this array null, and the null-conditional below then returns
                // null.
                var deserializedTitles = serializer.Deserialize<string[]>(reader);
                // Titles that are not in the cache are dropped rather than failing. For example,
                // ["A","Unknown"] yields only the pod for "A".
                return deserializedTitles?.Where(_cachedGamePodTitleDictionary.ContainsKey)
                    .Select(x => _cachedGamePodTitleDictionary[x])
                    .ToArray();
            }
            catch (Exception)
            {
            }

            // This is reached when serializer or reader is null or when deserialization throws.
            return default;
        }

        /// <summary>
        /// <see cref="LegacyGamePod"/>의 Title attribute에 따른 캐시 dictionary.
        /// </summary>
        private static readonly IDictionary<string, LegacyGamePod> _cachedGamePodTitleDictionary =
            GamePodExtensions.GetDefinedGamePodDictionary(x => x.GetAttribute<TitleAttribute>()?.Title);
    }
}
