using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Autofac.Features.OwnedInstances;

using Formula.Services.Log.Handlers;
using Formula.Services.Platform.Services;
using Formula.Storage;
using Formula.Updaters;

using ZalvoMex.Models;
using Formula.Domain;
using Formula.Core;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Data.Contents;
using Formula.Core.Extensions;
using Formula.Data.Game;
using Formula.Data.Launcher;
using Formula.Data.Models;
using ZalvoMex.Core.Enums;
using TopBannerItem = Formula.Services.Platform.Data.Contents.TopBannerItem;

namespace ZalvoMex.Services
{
    /// <summary>
    /// Fetches content for the current region.
    /// </summary>
    public class NcContentService : INcContentService
    {
        /// <summary>
        /// Seconds; requests that take longer than this fail.
        /// </summary>
        private const int DefaultTimeoutSeconds = 5;

        private readonly IAppServiceContainer _appServiceContainer;
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// Chooses the locale used for content requests.
        /// </summary>
        private readonly IRegionSettingService _regionSettingService;
        /// <summary>
        /// Names each content's alias; a content it names none for is not fetched.
        /// </summary>
        private readonly LauncherConfigUriInfo _launcherConfigUriInfo;

        public NcContentService(IAppServiceContainer appServiceContainer, ILogHandler logHandler, IRegionSettingService regionSettingService, LauncherAppConfig launcherAppConfig)
        {
            _appServiceContainer = appServiceContainer;
            _logHandler = logHandler;
            _regionSettingService = regionSettingService;
            _launcherConfigUriInfo = launcherAppConfig.LauncherConfigUriInfo;
        }

        public Task<FrontBannerConfig> GetFrontBannerConfigAsync() => GetContentsAsync<FrontBannerConfig>(_launcherConfigUriInfo?.BannerConfigUriInfo?.FrontBannerUri);

        /// <summary>
        /// The games' EULA files (which app groups each covers, where it downloads from).
        /// </summary>
        public async Task<IEnumerable<EulaInfo>> GetEulaInfoAsync() => await GetContentsAsync<List<EulaInfo>>(_launcherConfigUriInfo?.PurpleEulaInfoUri);

        public Task<RecommendGamePodConfig> GetRecommendGamePodConfigAsync() => GetContentsAsync<RecommendGamePodConfig>(_launcherConfigUriInfo?.PurpleRecommendGameUri);

        /// <summary>
        /// The content in the locale the region settings give for its alias; null when the config
        /// names no alias or the request fails or takes too long.
        /// </summary>
        private async Task<T> GetContentsAsync<T>(ContentConfigUri configUri) where T : class
        {
            if (string.IsNullOrEmpty(configUri?.Alias))
                return null;

            try
            {
                var languageCode = _regionSettingService.GetLocale(configUri.Alias).GetCode();
                var contents = await _appServiceContainer.ContiApiService.GetContentsAsync<T>(configUri.Alias, languageCode)
                    .WithTimeout(TimeSpan.FromSeconds(DefaultTimeoutSeconds));
                return contents?.Data;
            }
            catch (Exception e)
            {
                _logHandler.WriteException(e, $"[{nameof(NcContentService)}] {configUri.Alias}");
                return null;
            }
        }

        // Nothing in the program asks for these contents, and the config names no alias for them.
        public Task<HomeMenuConfig> GetGameHomeMenuConfigAsync(GamePods gamePod, Locale locale) => throw new NotSupportedException();

        public Task<NavigationBarMenuConfig> GetPurpleNavBarMenuConfigAsync() => throw new NotSupportedException();

        public Task<PurpleOnMenuConfig> GetPurpleOnMenuConfigAsync() => throw new NotSupportedException();

        public Task<Dictionary<string, Dictionary<string, string>>> GetL10NAsync() => throw new NotSupportedException();

        public Task<DomainConfig> GetDomainConfigAsync() => throw new NotSupportedException();

        public Task<Dictionary<GamePods, Dictionary<Locale, Locale>>> GetGameRegionSettingAsync() => throw new NotSupportedException();


        public Task<TopBannerItem> GetTopBannerItemAsync() => throw new NotSupportedException();

        /// <summary>
        /// Each content's mapping of client locales, keyed by the content's alias; null when the
        /// config names no alias for the region settings or the request fails.
        /// </summary>
        public async Task<Dictionary<string, Dictionary<Locale, Locale>>> GetContentRegionSettingAsync()
        {
            var regionSettings = await GetContentsAsync<List<RegionSettingInfo>>(_launcherConfigUriInfo?.RegionSettingUriInfo?.ContentRegionSettingUri);
            return regionSettings?.Where(x => !string.IsNullOrEmpty(x.ContentAlias)).GroupBy(x => x.ContentAlias).ToDictionary(x => x.Key, x => x.First().RegionByCountry);
        }

        public Task<AdvertisementInfo> GetAdvertisementPopupAsync(AdvertisementKinds advertisementKinds) => throw new NotSupportedException();

        public Task<SpecialTooltipContentInfo> GetSpecialTooltipInfoAsync() => throw new NotSupportedException();
    }
}
