using System;
using System.Globalization;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    /// <inheritdoc />
    /// <summary>
    /// KST 시간으로 Json 형식을 변환하는 컨버터.
    /// </summary>
    public class KSTDateTimeConverter : JsonConverter<DateTime?>
    {
        /// <inheritdoc />
        public KSTDateTimeConverter()
        {
            // Each format ends in K, and ReadJson appends the offset before parsing, so input text
            // must carry no offset of its own. For example "2021.3.5. 14:00:00" becomes "2021.3.5.
            // 14:00:00 +09:00".
            _dateTimeFormats = new[]
            {
                "yyyy.M.d. HH:mm:ss K", "yyyy.MM.dd. HH:mm:ss K",
                "yyyy.M.d HH:mm:ss K", "yyyy.MM.dd HH:mm:ss K",
                "yyyy-M-d HH:mm:ss K", "yyyy-MM-dd HH:mm:ss K",
                "yyyy-MM-dd K"
            };

            // AdjustToUniversal shifts the +09:00 input to UTC before ToLocalTime converts it to
            // the machine's zone. The white-space flags accept stray spaces around and inside the
            // text.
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
        /// Json 포맷을 DateTime로 변환합니다.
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
            // Non-string tokens, including null and numbers, give null rather than throwing.
            if (reader is not { TokenType: JsonToken.String })
                return default;

            var text = reader.Value?.ToString();
            if (string.IsNullOrEmpty(text))
                return default;

            // 14:00 KST parses to 05:00 UTC and is then shown in local time. Text that matches no
            // format gives null.
            if (DateTime.TryParseExact(text + " " + KST, _dateTimeFormats, null, _dateTimeStyles, out var dateTime))
                return dateTime.ToLocalTime();

            return default;
        }

        /// <summary>
        /// 한국 표준시(Korea Standard Time)
        /// </summary>
        private const string KST = "+09:00";

        /// <summary>
        /// DateTime로 변환가능한 패턴
        /// </summary>
        private readonly string[] _dateTimeFormats;

        /// <summary>
        /// 과거를 normalizing하기 위한 styles
        /// </summary>
        private readonly DateTimeStyles _dateTimeStyles;
    }
}
