/*
 * Carries connection and probing values from a login check as plain settable properties.
 */
namespace Formula.Services.Log.Models.Logis.Params
{
    public class LoginParams
    {
        public int ConnectionCount { get; set; }

        /// <summary>
        /// EnableActiveProbing is an int, not a bool, so more than two states fit.
        /// </summary>
        public int EnableActiveProbing { get; set; }

        public bool IsRegistrySuccessAndEquals { get; set; }

        public string ActiveDnsProbeContent { get; set; }

        public string ActiveDnsProbeHost { get; set; }

        public string WebApiResult { get; set; }

        public string Type { get; set; }

        public bool IsConnected { get; set; }

        public bool IsConnectedToInternet { get; set; }

        public string Mode { get; set; }
    }
}
