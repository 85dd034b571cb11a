/*
 * Builds the JSON body for a market agreement call: the constructor pre-fills a POST to a fixed
 * account route with empty params and queries, and leaves ClientIp and AppId for the caller to
 * set.
 */
using System;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class MarketAgreementRequest
    {
        public MarketAgreementRequest()
        {
            Content = new MarketAgreementRequestContent {
                                                            Uri = "/api/kr/account/create_gp_credential",
                                                            Method = "POST",
                                                            Params = Array.Empty< string >(),
                                                            Queries = Array.Empty< string >()
                                                        };
        }

        [ JsonProperty("_Origin") ] public MarketAgreementRequestContent Content { get; set; }
    }

    public class MarketAgreementRequestContent
    {
        public string Uri { get; set; }
        public string ClientIp { get; set; }
        public string[] Params { get; set; }
        public string AppId { get; set; }
        /// <summary>
        /// Only this member gets its own JSON name; the others keep their C# property names under
        /// default serializer settings, such as Uri and ClientIp.
        /// </summary>
        [ JsonProperty("query") ] public string[] Queries { get; set; }
        public string Method { get; set; }
    }
}
