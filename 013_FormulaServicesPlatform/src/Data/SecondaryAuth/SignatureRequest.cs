/*
 * One signature entry: an integer id under signature_id and its string value under
 * signature_value.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data.SecondaryAuth
{
    public class SignatureRequest
    {
        [JsonProperty("signature_id")]
        public int Id { get; set; }

        [JsonProperty("signature_value")]
        public string Value { get; set; }
    }
}
