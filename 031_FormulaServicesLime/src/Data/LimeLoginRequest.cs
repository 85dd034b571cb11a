/*
 * Plain request data with five string fields for a login call; no validation or defaults apply.
 */
namespace Formula.Services.Lime.Data
{
    public class LimeLoginRequest
    {
        public string ClientType { get; set; }
        public string DeviceId { get; set; }
        public string GameCode { get; set; }
        public string Language { get; set; }
        public string Location { get; set; }
    }
}
