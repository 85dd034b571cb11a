/*
 * Kinds of menu detail, read and written in JSON by member name.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Formula.Data.Menu
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum DetailKind
    {
        General,
        Game,
        PurpleOn,
        UpdateCenter,
        Module,
        MyPage,
        Store
    }
}
