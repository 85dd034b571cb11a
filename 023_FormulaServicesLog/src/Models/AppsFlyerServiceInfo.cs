/*
 * Immutable AppsFlyer service settings for one game: ids, developer key, package, app version, a
 * registry root path and network type.
 */
namespace Formula.Services.Log.Models
{
    /// <summary>
    /// Apps Flyer 서비스 정보
    /// </summary>
    public class AppsFlyerServiceInfo
    {
        /// <summary>
        /// The parameter order (gameId, appId, devKey, packageName, appVersion, registryRootPath,
        /// networkType) differs from the order the properties are declared in, and all are strings,
        /// so callers must follow this signature.
        /// </summary>
        public AppsFlyerServiceInfo(string gameId, string appId, string devKey, string packageName, string appVersion, string registryRootPath, string networkType)
        {
            GameId = gameId;
            AppId = appId;
            DevKey = devKey;
            PackageName = packageName;
            AppVersion = appVersion;
            RegistryRootPath = registryRootPath;
            NetworkType = networkType;
        }

        public string PackageName { get; }

        public string GameId { get; }

        public string AppId { get; }

        public string DevKey { get; }

        public string AppVersion { get; }

        public string RegistryRootPath { get; }

        public string NetworkType { get; }
    }
}
