/*
 * Push commands written by name in JSON; None is zero, the default value.
 */
using Newtonsoft.Json.Converters;
using Newtonsoft.Json;

namespace Formula.Data.Launcher
{
    [JsonConverter(typeof(StringEnumConverter))]
    public enum PurplePushCommand
    {
        None = 0,
        ALARMSETTING,
        PREORDER,
        CHATBOT
    }
}
