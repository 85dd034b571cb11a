/*
 * String constants for the three PurpleTalk types: live, watch and launcher banner.
 */
using Newtonsoft.Json.Linq;
namespace ZalvoMex.Models.PurpleTalk
{
    public static class PurpleTalkType
    {
        public const string Live = "LIVE";
        public const string Watch = "WATCH";
        public const string LauncherBanner = "LAUNCHER_BANNER";
    }
}
