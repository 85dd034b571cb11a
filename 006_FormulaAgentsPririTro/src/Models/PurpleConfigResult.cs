/*
 * Answer to a configuration request that echoes the requested type. Each constructor fills one
 * value and leaves the other as an empty string rather than null. The string overload sets
 * purple_language. The bool overload sets purpleon_agent_auto_run to "1" for true or "0" for
 * false.
 */
using Newtonsoft.Json;

namespace Formula.Agents.PririTro.Models
{
    public class PurpleConfigResult : ResultBase<PurpleOnResponseCode>
    {
        [JsonProperty("purple_language")]
        public string PurpleLanguage { get; } = string.Empty;

        [JsonProperty("purpleon_agent_auto_run")]
        public string PurpleOnAutoRun { get; } = string.Empty;

        public PurpleConfigResult(PurpleConfigType configType, string purpleLanguage, PurpleOnResponseCode code = PurpleOnResponseCode.Success, string message = null)
            : base(code, message)
        {
            ConfigType = configType;
            PurpleLanguage = purpleLanguage;
        }

        public PurpleConfigResult(PurpleConfigType configType, bool isPurpleOnAutoRun, PurpleOnResponseCode code = PurpleOnResponseCode.Success, string message = null)
            : base(code, message)
        {
            ConfigType = configType;
            PurpleOnAutoRun = isPurpleOnAutoRun ? "1" : "0";
        }

        [JsonProperty("cmd")]
        public PurpleConfigType ConfigType { get; }
    }
}
