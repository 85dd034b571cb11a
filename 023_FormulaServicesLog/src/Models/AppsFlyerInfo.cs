/*
 * Immutable holder of AppsFlyer app settings and their event key set; the constructor fixes every
 * value.
 */
namespace Formula.Services.Log.Models
{
    /// <summary>
    /// Apps Flyer 정보
    /// </summary>
    public class AppsFlyerInfo
    {
        /// <summary>
        /// Arguments are stored as given, with no null checks.
        /// </summary>
        public AppsFlyerInfo(string appId, string devKey, string packageName, AppsFlyerKeyInfo appsFlyerKeyInfo)
        {
            AppId = appId;
            DevKey = devKey;
            PackageName = packageName;
            AppsFlyerKeyInfo = appsFlyerKeyInfo;
        }

        public string AppId { get; }

        public string DevKey { get; }

        public string PackageName { get; }

        public AppsFlyerKeyInfo AppsFlyerKeyInfo { get; }
    }
}
