using Formula.Install;
using ZalvoMex.Services.Logging;
using ZalvoMex.Services.Script;
using System;
using System.Security.Principal;
using System.Text.Json;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 제거 서비스
    /// </summary>
    public class GameUninstallService : IGameUninstallService
    {
        /// <summary>
        /// 인스톨쉴드 디렉터리 명
        /// </summary>
        private const string InstallShieldDirectory = "InstallShield Installation Information";

        /// <summary>
        /// 게임 로거
        /// </summary>
        private readonly IGameLogger _gameLogger;

        /// <summary>
        /// 요구사항 패키지 서비스
        /// </summary>
        private readonly IRequirementPackageService _requirementPackageService;

        /// <summary>
        /// 게임 언인스톨 레지스트리 서비스
        /// </summary>
        private readonly IGameUninstallRegistryService _gameUninstallRegistryService;
        /// <summary>
        /// 인스톨러 실행자 팩토리
        /// </summary>
        private readonly IInstallerExecutorFactory _installerExecutorFactory;
        /// <summary>
        /// Purple 스크립트 서비스
        /// </summary>
        private readonly IPurpleScriptService _purpleScriptService;
        /// <summary>
        /// 게임 언인스톨 상태 변경 이벤트
        /// </summary>
        private EventHandler<GameUninstallEventArgs> _statusChanged;

        public GameUninstallService(IGameLogger gameLogger, IRequirementPackageService requirementPackageService, IGameUninstallRegistryService gameUninstallRegistryService,
            IInstallerExecutorFactory installerExecutorFactory, IPurpleScriptService purpleScriptService)
        {
            _gameLogger = gameLogger;
            _requirementPackageService = requirementPackageService;
            _gameUninstallRegistryService = gameUninstallRegistryService;
            _installerExecutorFactory = installerExecutorFactory;
            _purpleScriptService = purpleScriptService;
        }

        public event EventHandler<GameUninstallEventArgs> StatusChanged
        {
            add => _statusChanged += value;
            remove => _statusChanged -= value;
        }

        // Nothing in the build calls this yet: unsupported.
        public bool Uninstall(string gameId, bool isIgnoreError, string keepFilePattern) => throw new NotSupportedException();
    }
}
