/*
 * Immutable config holding one key string, which Json.NET fills through the JsonConstructor
 * parameter matched by name.
 */
using Newtonsoft.Json;

namespace Formula.Data.Models
{

    public class PromotionConfig
    {

        [JsonConstructor]
        public PromotionConfig(string preInstallationCompletedKey)
        {
            PreInstallationCompletedKey = preInstallationCompletedKey;
        }

        public string PreInstallationCompletedKey { get; }
    }
}
