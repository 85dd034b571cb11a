/*
 * Fetches content configuration asynchronously. This covers the per-game home menu for a locale,
 * the navigation bar and Purple On menus, localization tables, banners, domain config, region
 * settings, EULA infos, advertisement popups, recommended game pods and special tooltip info.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Domain;
using Formula.Services.Platform.Data.Contents;
using ZalvoMex.Models;
using ZalvoMex.Core.Enums;
using TopBannerItem = Formula.Services.Platform.Data.Contents.TopBannerItem;
using Formula.Services.Platform.Data;

namespace ZalvoMex.Services
{
    public interface INcContentService
    {
        Task<HomeMenuConfig> GetGameHomeMenuConfigAsync(GamePods gamePod, Locale locale);

        Task<NavigationBarMenuConfig> GetPurpleNavBarMenuConfigAsync();
        Task<PurpleOnMenuConfig> GetPurpleOnMenuConfigAsync();

        /// <summary>
        /// Same nested shape as the parameter of IL10NService.UpdateL10NDictionary.
        /// </summary>
        Task<Dictionary<string, Dictionary<string, string>>> GetL10NAsync();

        Task<FrontBannerConfig> GetFrontBannerConfigAsync();

        Task<DomainConfig> GetDomainConfigAsync();

        /// <summary>
        /// Locale-to-locale maps keyed by game pod, and below by string; these match the two
        /// IRegionSettingService.UpdateDictionary overloads.
        /// </summary>
        Task<Dictionary<GamePods, Dictionary<Locale, Locale>>> GetGameRegionSettingAsync();

        Task<IEnumerable<EulaInfo>> GetEulaInfoAsync();

        Task<TopBannerItem> GetTopBannerItemAsync();

        Task<Dictionary<string, Dictionary<Locale, Locale>>> GetContentRegionSettingAsync();

        Task<AdvertisementInfo> GetAdvertisementPopupAsync(AdvertisementKinds advertisementKinds);

        Task<RecommendGamePodConfig> GetRecommendGamePodConfigAsync();

        Task<SpecialTooltipContentInfo> GetSpecialTooltipInfoAsync();
    }
}
