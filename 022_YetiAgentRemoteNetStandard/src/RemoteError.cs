/*
 * Holds a numeric error code and an optional text, mapped to the JSON fields errorCode and
 * errorMsg.
 */
using Newtonsoft.Json;

namespace YetiAgentRemote.NetStandard
{
    public class RemoteError
    {
        [JsonProperty("errorCode")]
        public int Code { get; set; }

        [JsonProperty("errorMsg")]
        public string Message { get; set; }

        /// <summary>
        /// errorMessage defaults to null, so Message may be null.
        /// </summary>
        public RemoteError(int errorCode, string errorMessage = null)
        {
            Code = errorCode;
            Message = errorMessage;
        }
    }
}
