/*
 * Binds the navigation-bar menu JSON: a numeric storeVersion and the gnb array of main menu
 * entries, which is null when gnb is absent.
 */
using Formula.Services.Platform.Data.AppConfigs;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Formula.Services.Platform.Data.Contents
{
    public class NavigationBarMenuConfig
    {
        [JsonProperty("storeVersion")]
        public long StoreVersion { get; set; }
        [JsonProperty("gnb")]
        public IEnumerable<GnbMenuInfo> GnbMainMenus { get; set; }
    }
}
