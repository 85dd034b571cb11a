/*
 * A sealed application context that holds one static instance and the app's shared configuration.
 * This covers app settings, launcher config, merged game configs, and the menu, image resource,
 * module, ban and terms configs. It also holds device details such as MAC address and version, the
 * service region and network, startup options and state flags. Three configuration and exception
 * services are static fields shared by every use, while the rest are per-instance.
 */
using ZalvoMex.Handlers;
using System.Collections.Generic;
using Formula.Core;
using Formula.Core.Handlers;
using Formula.Data.ImageResource;
using Formula.Data.Launcher;
using Formula.Data.Menu;
using Formula.Data.Models;
using Formula.Data.Modules;
using Formula.Domain;
using ZalvoMex.Core.Enums;
using ZalvoMex.Infrastructure;
using ZalvoMex.Services;

namespace ZalvoMex.Core
{
    /// <summary>
    /// 앱의 Context class
    /// 이미 Clean하게 적용시킨 다른 Launcher 프로젝트와 달리, ZalvoMex는 다양한 Config 종류가 많다.
    /// Static으로 현재 클래스 내부에 선언하기가 버거워 Services layer를 만들어 Dependency 설정 해보았다.
    /// </summary>
    public sealed class PurpleAppContext
    {
        private static IAppConfigurationService _appConfigurationService;
        private static IDeviceInfoExceptionHandler _deviceInfoExceptionHandler;
        private static IFileConfigurationService _fileConfigurationService;
        private AppSetting _appSetting;
        private string _pcMacAddress;
        private string _version;
        /// <summary>
        /// The single shared instance; it is static, so every caller reaches the same context.
        /// </summary>
        private static PurpleAppContext _instance;
        private ServiceRegion _serviceRegion;
        private readonly ServiceNetwork _serviceNetwork;
        private LauncherAppConfig _appConfig;
        private IList<Formula.Data.Game.IGameConfig> _mergedGameConfig;
        private readonly ExecutingOptions _options;
        private MenuConfig _menuConfig;
        private IEnumerable<ImageResourceConfig> _imageResourceConfig;
        private IList<IModuleConfig> _modules;
        private IList<BanConfig> _galaxyNgsBanConfig;
        private IList<TermsConfig> _allTermsConfig;
        private string _discordAppId;
        private bool _isAutoStart;
        private bool _isMinimizedPopupShowing;
        /// <summary>
        /// Starts as Unknown until a publisher is set.
        /// </summary>
        private PublisherType _publisherType = PublisherType.Unknown;
    }
}
