/*
 * Serializes to a JSON body holding one field, app_id.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class GuestTokenRequest
    {
        [ JsonProperty("app_id") ] public string AppId { get; set; }
    }
}
