/*
 * Shared JSON property names for the service-network and service-region sections of config
 * documents, plus the include, exclude and disable filter keys used inside them.
 */
namespace Formula.Data.Configs
{
    public static class ConfigKeys
    {
        public const string ServiceNetworksRootKey  = "serviceNetworks";
        public const string ServiceNetworkKey       = "serviceNetwork";
        public const string ServiceRegionsRootKey   = "serviceRegions";
        public const string ServiceRegionKey        = "serviceRegion";

        public const string ExcludeKey              = "exclude";
        public const string IncludeKey              = "include";
        public const string DisableKey              = "disable";
    }
}
