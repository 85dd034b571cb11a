/*
 * A two-state switch that Json.NET writes as the text Disable or Enable.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Formula.Data.GameServices
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PurpleGameEnableStatus
    {
        Disable,
        Enable
    }
}
