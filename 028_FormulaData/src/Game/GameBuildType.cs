/*
 * Build rating targets that Json.NET reads and writes by member name, not by number.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Formula.Data.Game
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum GameBuildType
    {
        R18,
        R15,
        R12,
        None
    }
}
