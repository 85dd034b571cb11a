/*
 * Holds the StoreSdk string constant so callers compare against one shared value.
 */
namespace Formula.Agents.Models
{
    public class PurpleSdkCode
    {
        public const string StoreSdk = "PurpleWorksSDK";
    }
}
