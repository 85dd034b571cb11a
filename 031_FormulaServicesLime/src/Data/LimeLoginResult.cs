/*
 * Login response holding subscription data, feature switches read from the feature property, and
 * an authorization string.
 */
using Newtonsoft.Json;

namespace Formula.Services.Lime.Data
{
    public class LimeLoginResult
    {
        public SubscriptionInfo SubscriptionInfo { get; set; }

        [JsonProperty(PropertyName = "feature")]
        public FeatureInfo FeatureInfo { get; set; }

        public string Authorization { get; set; }
    }
}
