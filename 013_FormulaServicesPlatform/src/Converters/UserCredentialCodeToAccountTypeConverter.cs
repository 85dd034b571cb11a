/*
 * Reads a string credential code from JSON and maps it to an AccountType through the
 * UserCredentialCodeAttribute on the enum members. Writing is unsupported.
 */
using System;
using Formula.Domain;
using Formula.Services.Platform.Data;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Converters
{
    /// <summary>
    /// UserCredentialCode를 <see cref="AccountType"/>으로변화시키는 컨버터.
    /// </summary>
    public class UserCredentialCodeToAccountTypeConverter : JsonConverter<AccountType>
    {
        /// <inheritdoc />
        public override AccountType ReadJson(JsonReader reader, Type objectType, AccountType existingValue,
            bool hasExistingValue, JsonSerializer serializer)
        {
            // Numbers, nulls and other non-string tokens all map to AccountType.None.
            if (reader == null || reader.TokenType != JsonToken.String)
                return AccountType.None;

            var text = reader.Value?.ToString();
            if (string.IsNullOrEmpty(text))
                return AccountType.None;

            // Looks up the member whose attribute matches the text, passing AccountType.None as
            // the default argument.
            return EnumExtension.GetEnumFromCustomAttribute<AccountType, UserCredentialCodeAttribute>(text, AccountType.None);
        }

        /// <inheritdoc />
        public override void WriteJson(JsonWriter writer, AccountType value, JsonSerializer serializer)
        {
            throw new NotSupportedException();
        }
    }
}
