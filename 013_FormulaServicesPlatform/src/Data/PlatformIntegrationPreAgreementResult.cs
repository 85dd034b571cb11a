/*
 * Reads whether pre-integration consent was given as a bool, with the consent date kept as an
 * unparsed string.
 */
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class PlatformIntegrationPreAgreementResult
    {
        [ JsonProperty(PropertyName = "pre_integration_consent") ]
        public bool PreIntegrationConsent { get; set; }

        [ JsonProperty(PropertyName = "pre_integration_consent_date") ]
        public string PreIntegrationConsentDate { get; set; }
    }
}
