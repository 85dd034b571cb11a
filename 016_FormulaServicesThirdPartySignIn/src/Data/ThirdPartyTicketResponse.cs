using Newtonsoft.Json;

namespace Formula.Services.ThirdPartySignIn.Data
{
    public class ThirdPartyTicketResponse
    {
        [JsonProperty("ticket_id")]
        public string TicketId { get; set; }

        [JsonProperty("state")]
        public string State { get; set; }
    }
}
