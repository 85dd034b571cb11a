/*
 * Reads enum values as StringEnumConverter does, but returns the type's default instead of failing
 * when a value cannot be converted.
 */
namespace Formula.Services.Platform.Converters
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// Enum 확장 각각의 서비스/클라이언트 모듈이 EnumValue의 Add/Remove에 대해 유연하게 대처하도록 한다.
    /// </summary>
    public class TolerantStringEnumConverter : StringEnumConverter
    {
        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            try
            {
                return base.ReadJson(reader, objectType, existingValue, serializer);
            }
            catch (JsonSerializationException)
            {
                // A value type gets its zero value, so an unknown TermsType name reads as None; a
                // nullable enum yields null.
                return objectType.IsValueType
                    ? Activator.CreateInstance(objectType)
                    : null;
            }
        }
    }
}
