using System;
using System.Collections.Generic;
using Formula.Core.Attributes;
using Formula.Core.Extensions;
using Formula.Data.Extensions;
using Formula.Data.Game;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    /// <inheritdoc />
    /// <summary>
    /// Json string value를 <see cref="T:Formula.Data.Game.LegacyGamePod" />로 변환합니다.
    /// </summary>
    public class StringTitleToGamePodConverter : JsonConverter<LegacyGamePod>
    {
        /// <inheritdoc />
        /// <summary>
        /// Write Json string.
        /// </summary>
        public override void WriteJson(JsonWriter writer, LegacyGamePod value, JsonSerializer serializer)
        {
            try
            {
                // This writes the Title attribute (or the enum name if none), which ReadJson reads back.
                writer.WriteValue(value.DefinedGamePod.GetAttribute<TitleAttribute>()?.Title ?? value.ToString());
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Json string value를 <see cref="LegacyGamePod"/> 로 변환합니다.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="hasExistingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        public override LegacyGamePod ReadJson(JsonReader reader, Type objectType, LegacyGamePod existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            try
            {
                // A non-string or null token becomes an empty string, which misses the cache and
                // returns default(LegacyGamePod).
                var title = reader.Value as string ?? string.Empty;
                if (_cachedGamePodTitleDictionary.TryGetValue(title, out var gamePod))
                    return gamePod;
            }
            catch (Exception)
            {
            }

            return default;
        }

        /// <summary>
        /// <see cref="LegacyGamePod"/>의 Title attribute에 따른 캐시 dictionary.
        /// </summary>
        private static readonly IDictionary<string, LegacyGamePod> _cachedGamePodTitleDictionary =
            GamePodExtensions.GetDefinedGamePodDictionary(x => x.GetAttribute<TitleAttribute>()?.Title);
    }
}
