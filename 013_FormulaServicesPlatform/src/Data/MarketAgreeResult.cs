/*
 * Maps a result code and message from JSON; SuccessResultValue is the code that ResultCode is
 * compared against for success.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class MarketAgreeResult
    {
        [ JsonProperty(PropertyName = "result_code") ] public string ResultCode { get; set; }

        [ JsonProperty(PropertyName = "result_message") ]
        public string ResultMessage { get; set; }

        public static readonly string SuccessResultValue = "00000";
    }
}
