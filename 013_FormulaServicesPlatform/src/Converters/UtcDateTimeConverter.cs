using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    /// <inheritdoc />
    /// <summary>
    /// UTC 시간으로 Json 형식을 변환하는 컨버터.
    /// </summary>
    public class UtcDateTimeConverter : JsonConverter<DateTime?>
    {
        /// <inheritdoc />
        public UtcDateTimeConverter()
        {
            // Only millisecond precision is accepted, and the hour may have one digit. The text
            // must not already end in Z, because "Z" is appended.
            _dateTimeFormats = new[]
            {
                "yyyy-MM-dd H:mm:ss.fffZ"
            };

            _dateTimeStyles =
                DateTimeStyles.AdjustToUniversal |
                DateTimeStyles.AllowInnerWhite |
                DateTimeStyles.AllowLeadingWhite |
                DateTimeStyles.AllowTrailingWhite;
        }

        /// <inheritdoc />
        /// <summary>
        /// 쓰기를 처리할 수 있는지 여부.
        /// </summary>
        public override bool CanWrite => false;

        /// <inheritdoc />
        /// <summary>
        /// Json 포맷으로 변환합니다.
        /// </summary>
        /// <param name="writer"></param>
        /// <param name="value"></param>
        /// <param name="serializer"></param>
        public override void WriteJson(JsonWriter writer, DateTime? value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }

        /// <inheritdoc />
        /// <summary>
        /// Json 포맷을 <see cref="DateTime"/>로 변환합니다.
        /// </summary>
        /// <param name="reader"></param>
        /// <param name="objectType"></param>
        /// <param name="existingValue"></param>
        /// <param name="hasExistingValue"></param>
        /// <param name="serializer"></param>
        /// <returns></returns>
        public override DateTime? ReadJson(JsonReader reader, Type objectType, DateTime? existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            if (reader is not { TokenType: JsonToken.String })
                return default;

            var text = reader.Value?.ToString();
            if (string.IsNullOrEmpty(text))
                return default;

            // For example "2021-03-05 5:00:00.000" gets the suffix "Z", is parsed as UTC, and is
            // then converted to local time. A mismatch gives null.
            if (DateTime.TryParseExact(text + "Z", _dateTimeFormats, null, _dateTimeStyles, out var dateTime))
                return dateTime.ToLocalTime();

            return default;
        }

        /// <summary>
        /// DateTime로 변환가능한 형식들
        /// </summary>
        private readonly string[] _dateTimeFormats;

        /// <summary>
        /// 과거를 normalizing하기 위한 styles
        /// </summary>
        private readonly DateTimeStyles _dateTimeStyles;
    }
}
