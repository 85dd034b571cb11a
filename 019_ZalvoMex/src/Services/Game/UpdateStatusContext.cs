/*
 * Keeps one game's update-panel status as a ReactiveUI object. Plain setters only raise property
 * changes. The setters of the self-update status, playing status, update mode and required Windows
 * version also recompute the four Disabled*Type values. Those values are written only by
 * RefreshDisabledTypes through SetDisabledType, which raises the property change and then the
 * matching change event, and only when the value really differs. Each recompute reads all four
 * inputs, so the order in which callers set them does not change the outcome.
 */
using System;
using Formula.Core.Helpers;
using Formula.Core.Types;
using Formula.Data.GameServices;
using ReactiveUI;

using ZalvoMex.Models;
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services.Game
{
    public class UpdateStatusContext : ReactiveObject, IUpdateStatusContext
    {
        private string _canPlayMessage;

        /// <summary>
        /// The four Disabled*Type fields start at their enum defaults and keep them until a setter
        /// that triggers RefreshDisabledTypes first runs.
        /// </summary>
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
        /// These backing delegates are handed to SetDisabledType as arguments, so the handlers
        /// invoked are those subscribed at the moment RefreshDisabledTypes runs.
        /// </summary>
        private EventHandler _disabledInstallTypeChanged;

        private EventHandler _disabledUpdateTypeChanged;

        private EventHandler _disabledRunTypeChanged;

        private EventHandler _disabledUninstallTypeChanged;

        public event EventHandler DisabledInstallTypeChanged
        {
            add => _disabledInstallTypeChanged += value;
            remove => _disabledInstallTypeChanged -= value;
        }

        public event EventHandler DisabledUpdateTypeChanged
        {
            add => _disabledUpdateTypeChanged += value;
            remove => _disabledUpdateTypeChanged -= value;
        }

        public event EventHandler DisabledRunTypeChanged
        {
            add => _disabledRunTypeChanged += value;
            remove => _disabledRunTypeChanged -= value;
        }

        public event EventHandler DisabledUninstallTypeChanged
        {
            add => _disabledUninstallTypeChanged += value;
            remove => _disabledUninstallTypeChanged -= value;
        }

        public IProgressContext ProgressContext
        {
            get => _progressContext;
            set => this.RaiseAndSetIfChanged(ref _progressContext, value);
        }

        /// <summary>
        /// Setting GameServiceStatus does not recompute the disabled types; only the self-update,
        /// playing, update-mode and OS-version setters do.
        /// </summary>
        public GameServiceStatus GameServiceStatus
        {
            get => _gameServiceStatus;
            set => this.RaiseAndSetIfChanged(ref _gameServiceStatus, value);
        }

        /// <summary>
        /// Read-only to callers; RefreshDisabledTypes, through SetDisabledType, is the only writer
        /// of these four values.
        /// </summary>
        public DisabledInstallType DisabledInstallType => _disabledInstallType;

        public DisabledUpdateType DisabledUpdateType => _disabledUpdateType;

        public DisabledRunType DisabledRunType => _disabledRunType;

        public DisabledUninstallType DisabledUninstallType => _disabledUninstallType;

        public GamePlayingStatus GamePlayingStatus
        {
            get => _gamePlayingStatus;
            set
            {
                this.RaiseAndSetIfChanged(ref _gamePlayingStatus, value);
                // Recomputes even when the value set was equal, because RaiseAndSetIfChanged does
                // not tell whether it changed anything. SetDisabledType then drops unchanged
                // results, so no event is raised without a change.
                RefreshDisabledTypes();
            }
        }

        public PlayStatus PlayStatus
        {
            get => _playStatus;
            set => this.RaiseAndSetIfChanged(ref _playStatus, value);
        }

        /// <summary>
        /// Update mode only affects DisabledUninstallType: Update gives GameUpdate and CheckFiles
        /// gives GameCheckFiles, unless a self-update step or a running game takes precedence.
        /// </summary>
        public UpdateMode UpdateMode
        {
            get => _updateMode;
            set
            {
                this.RaiseAndSetIfChanged(ref _updateMode, value);
                RefreshDisabledTypes();
            }
        }

        public string GameId
        {
            get => _gameId;
            set => this.RaiseAndSetIfChanged(ref _gameId, value);
        }

        /// <summary>
        /// CheckVersion, CopyFiles, CheckFiles and Updating block all four actions; any other value
        /// leaves the decision to the remaining inputs.
        /// </summary>
        public SelfUpdateStatus SelfUpdateStatus
        {
            get => _selfUpdateStatus;
            set
            {
                this.RaiseAndSetIfChanged(ref _selfUpdateStatus, value);
                RefreshDisabledTypes();
            }
        }

        public DateTime? OpenDate
        {
            get => _openDate;
            set => this.RaiseAndSetIfChanged(ref _openDate, value);
        }

        public string PreInstallMessage
        {
            get => _preInstallMessage;
            set => this.RaiseAndSetIfChanged(ref _preInstallMessage, value);
        }

        public string CanPlayMessage
        {
            get => _canPlayMessage;
            set => this.RaiseAndSetIfChanged(ref _canPlayMessage, value);
        }

        /// <summary>
        /// Null means there is no requirement. A version for which the helper check fails blocks
        /// install and run, but not update or uninstall.
        /// </summary>
        public WindowsVersion? RequireOSVersion
        {
            get => _requireOsVersion;
            set
            {
                this.RaiseAndSetIfChanged(ref _requireOsVersion, value);
                RefreshDisabledTypes();
            }
        }

        /// <summary>
        /// Works the four Disabled*Type out again: a launcher version check or self-update blocks
        /// everything, a running game blocks update and uninstall, a game update or file check
        /// blocks uninstall, and a Windows older than the required one blocks install and run.
        /// </summary>
        private void RefreshDisabledTypes()
        {
            // CheckVersion and the three copy, check and update steps are separate values, and
            // whichever applies wins over every other input in all four results.
            var purpleCheck = _selfUpdateStatus == SelfUpdateStatus.CheckVersion;
            var purpleUpdate = _selfUpdateStatus == SelfUpdateStatus.CopyFiles || _selfUpdateStatus == SelfUpdateStatus.CheckFiles
                               || _selfUpdateStatus == SelfUpdateStatus.Updating;
            // Any playing status other than None counts as running. This affects the update and
            // uninstall results only.
            var running = _gamePlayingStatus != GamePlayingStatus.None;
            // The && skips the Windows version helper entirely when no version is required.
            var oldOs = _requireOsVersion != null && !WindowsInfoHelper.CheckThisComputerVersionOverThan(_requireOsVersion);

            // Example: a non-blocking self-update status, a required version this computer does
            // not reach and a running game give NotEnoughMinimumOSVersion for install and run, and
            // Running for update and uninstall.
            SetDisabledType(ref _disabledInstallType, purpleCheck ? DisabledInstallType.PurpleCheck : purpleUpdate ? DisabledInstallType.PurpleUpdate
                : oldOs ? DisabledInstallType.NotEnoughMinimumOSVersion : DisabledInstallType.None, _disabledInstallTypeChanged, nameof(DisabledInstallType));
            SetDisabledType(ref _disabledUpdateType, purpleCheck ? DisabledUpdateType.PurpleCheck : purpleUpdate ? DisabledUpdateType.PurpleUpdate
                : running ? DisabledUpdateType.Running : DisabledUpdateType.None, _disabledUpdateTypeChanged, nameof(DisabledUpdateType));
            SetDisabledType(ref _disabledRunType, purpleCheck ? DisabledRunType.PurpleCheck : purpleUpdate ? DisabledRunType.PurpleUpdate
                : oldOs ? DisabledRunType.NotEnoughMinimumOSVersion : DisabledRunType.None, _disabledRunTypeChanged, nameof(DisabledRunType));
            // Precedence here runs from self-update check, to self-update, to running game, to
            // game update, to file check. So a game that is running during its update reports
            // Running.
            SetDisabledType(ref _disabledUninstallType, purpleCheck ? DisabledUninstallType.PurpleCheck : purpleUpdate ? DisabledUninstallType.PurpleUpdate
                : running ? DisabledUninstallType.Running : _updateMode == UpdateMode.Update ? DisabledUninstallType.GameUpdate
                : _updateMode == UpdateMode.CheckFiles ? DisabledUninstallType.GameCheckFiles : DisabledUninstallType.None,
                _disabledUninstallTypeChanged, nameof(DisabledUninstallType));
        }

        /// <summary>
        /// Generic, so that one helper serves all four enum fields; ref lets it write the chosen
        /// field in place.
        /// </summary>
        private void SetDisabledType<T>(ref T field, T value, EventHandler changed, string propertyName)
        {
            // Equals compares the boxed enum values. The early return stops the change event from
            // firing when the recomputed value is unchanged.
            if (Equals(field, value))
                return;

            // propertyName is passed explicitly; otherwise the caller-member name would be
            // SetDisabledType instead of the property's name.
            this.RaiseAndSetIfChanged(ref field, value, propertyName);
            // Raised after the property change notification, on the thread that set the triggering
            // input.
            changed?.Invoke(this, EventArgs.Empty);
        }
    }
}
