/*
 * A request body that carries its own target endpoint description under _Origin.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class MarketAgreementByParentRequest
    {
        public MarketAgreementByParentRequest()
        {
            // The constructor fills Content with the GET parental-control agreement URI and empty
            // parameter and query arrays, so a new instance needs no further setup before it is
            // sent.
            Content = new MarketAgreementRequestContent
            {
                Uri = "/api/session/kr/parental_control/game_play/agreement", Method = "GET", Params = new string[]{}, Queries = new string[]{}
            };
        }

        /// <summary>
        /// JsonBoolConverter handles the need_realname_check value; it defaults to false.
        /// </summary>
        [JsonProperty("need_realname_check")]
        [JsonConverter(typeof(JsonBoolConverter))]
        public bool RequireRealName { get; set; } = false;

        [JsonProperty("_Origin")]
        public MarketAgreementRequestContent Content { get; set; }

    }
}
