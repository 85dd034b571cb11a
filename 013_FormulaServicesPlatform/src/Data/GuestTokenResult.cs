/*
 * Reads the authn_token field of a guest token response as text.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class GuestTokenResult
    {
        [ JsonProperty(PropertyName = "authn_token") ] public string AuthnToken { get; set; }
    }
}
