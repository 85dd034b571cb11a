using System;
using Formula.Core.Types;
using Formula.Data.GameServices;
using ReactiveUI;

using ZalvoMex.Models;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// ReactiveObject backing for IUpdateStatusContext, so property changes reach bound views.
    /// </summary>
    public class UpdateStatusContext : ReactiveObject, IUpdateStatusContext
    {
        private string _canPlayMessage;

        private DisabledInstallType _disabledInstallType;

        private DisabledRunType _disabledRunType;

        private DisabledUpdateType _disabledUpdateType;

        private string _gameId;

        private GamePlayingStatus _gamePlayingStatus;

        private GameServiceStatus _gameServiceStatus;

        private DateTime? _openDate;

        private PlayStatus _playStatus;

        private string _preInstallMessage;

        private SelfUpdateStatus _selfUpdateStatus;

        private DisabledUninstallType _disabledUninstallType;

        private UpdateMode _updateMode;

        private WindowsVersion? _requireOsVersion;

        private IProgressContext _progressContext;

        /// <summary>
        /// Backing delegates for the four Disabled*Type change events; each event is raised
        /// separately, so a listener must subscribe to every type it shows.
        /// </summary>
        private EventHandler _disabledInstallTypeChanged;

        private EventHandler _disabledUpdateTypeChanged;

        private EventHandler _disabledRunTypeChanged;

        private EventHandler _disabledUninstallTypeChanged;
    }
}
