/*
 * Loads launcher, game, image resource, menu, module, ban and terms configuration for a service
 * network and region. In FileConfigurationService each Update method returns false with a null out
 * value when there is nothing new to hand out, and true with parsed values otherwise.
 * LoadLauncherAppConfig returns its result directly.
 */
using System.Collections.Generic;
using Formula.Core;
using Formula.Data.Game;
using Formula.Data.ImageResource;
using Formula.Data.Launcher;
using Formula.Data.Menu;
using Formula.Data.Models;
using Formula.Data.Modules;

namespace ZalvoMex.Services
{
    public interface IFileConfigurationService
    {
        void ClearCache();
        LauncherAppConfig LoadLauncherAppConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion);
        /// <summary>
        /// Only game configs take isForce, which defaults to false.
        /// </summary>
        bool UpdateGameConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion, out IList<IGameConfig> gameConfigs, bool isForce = false);
        bool UpdateImageResourceConfig(ServiceRegion serviceRegion, out IEnumerable<ImageResourceConfig> imageResourceConfigs);
        bool UpdateLauncherAppConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion, out LauncherAppConfig launcherAppConfig);
        bool UpdateMenuConfig(ServiceRegion serviceRegion, out MenuConfig menuConfig);
        bool UpdateModuleConfig(ServiceNetwork serviceNetwork, ServiceRegion serviceRegion, out IList<IModuleConfig> moduleConfigs);
        bool UpdateBanConfig(ServiceRegion serviceRegion, out IList<BanConfig> banConfigs);
        bool UpdateTermsConfig(ServiceRegion serviceRegion, out IList<TermsConfig> termsConfigs);
    }
}
