/*
 * Result of a game play agreement lookup, with every field kept as the raw string from JSON.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class GamePlayAgreementResult
    {
        /// <summary>
        /// Compare ResultCode against this value to detect success; because it is static readonly,
        /// callers read it at runtime instead of compiling it in.
        /// </summary>
        public static readonly string SuccessResultValue = "00000";

        [JsonProperty(PropertyName = "result_code")]
        public string ResultCode { get; set; }

        [JsonProperty(PropertyName = "result_message")]
        public string ResultMessage { get; set; }

        [JsonProperty(PropertyName = "register")]
        public string Register { get; set; }

        /// <summary>
        /// NeedRealNameCheck and Age stay strings, so callers must parse them before testing them.
        /// </summary>
        [JsonProperty(PropertyName = "needrealnamecheck")]
        public string NeedRealNameCheck { get; set; }

        [JsonProperty(PropertyName = "age")]
        public string Age { get; set; }
        [JsonProperty(PropertyName = "accounttypecode")]
        public string AccountTypecode { get; set; }

        [JsonProperty(PropertyName = "createdate")]
        public string CreateDate { get; set; }
    }
}
