/*
 * Holds one code; with no JsonProperty, it binds by the name Code.
 */
namespace Formula.Services.Platform.Data
{
    public class GetNpExchangeCodeResponse
    {
        public string Code { get; set; }
    }
}
