/*
 * Declares a reactive status object for one game's update panel. It has settable inputs such as
 * the service, playing, self-update and update-mode statuses and a required Windows version. It
 * also has four read-only Disabled*Type values, each with its own change event.
 */
using System;
using Formula.Core.Types;
using Formula.Data.GameServices;
using ReactiveUI;
using Splat;

using ZalvoMex.Models;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services.Game
{
    public interface IUpdateStatusContext : IEnableLogger, IReactiveObject
    {
        event EventHandler DisabledInstallTypeChanged;

        event EventHandler DisabledUpdateTypeChanged;

        event EventHandler DisabledRunTypeChanged;

        event EventHandler DisabledUninstallTypeChanged;

        IProgressContext ProgressContext { get; set; }

        GameServiceStatus GameServiceStatus { get; set; }

        /// <summary>
        /// Read-only here; UpdateStatusContext works these four out from the settable inputs and
        /// raises the matching Disabled*TypeChanged event when one changes.
        /// </summary>
        DisabledInstallType DisabledInstallType { get; }

        DisabledUpdateType DisabledUpdateType { get; }

        DisabledRunType DisabledRunType { get; }
        
        DisabledUninstallType DisabledUninstallType { get; }
        
        GamePlayingStatus GamePlayingStatus { get; set; }

        PlayStatus PlayStatus { get; set; }

        UpdateMode UpdateMode { get; set; }

        string GameId { get; set; }

        SelfUpdateStatus SelfUpdateStatus { get; set; }
        
        DateTime? OpenDate { get; set; }
        
        string PreInstallMessage { get; set; }

        string CanPlayMessage { get; set; }

        WindowsVersion? RequireOSVersion { get; set; }
    }
}
