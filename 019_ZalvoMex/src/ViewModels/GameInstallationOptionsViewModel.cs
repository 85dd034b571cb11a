/*
 * Install options for one game: takes the game's config and a handler, asks the install service
 * for the full installed size in the background, and warns when the chosen path's free space is
 * below 1.3 times that size. Confirming passes the install path to the handler and closes the
 * overlay, unless space is low.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using Formula.Core.Extensions;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Install;
using ReactiveUI;
using Splat;
using System.Reactive.Linq;
using Formula.Data.Game;
using Formula.Data.GameServices;
using Formula.Storage;
using Formula.View.Core;
using ZalvoMex.Core.Enums;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.10.29.] 게임 설치 옵션을 처리할 뷰 모델 <see cref="GameInstallationOptionView.xaml"/>
	/// </summary>
	public class GameInstallationOptionsViewModel : GameInstallationOptionViewModelBase
	{
		private const string InstallerDownloadFolder = "Installer";
		/// <summary>
		/// Room required beyond the installed size. Example: a 10 GB install needs 13 GB free.
		/// </summary>
		private const double ExtraInstalledSizeMultiple = 1.3;

		private long _installedFullSize;

		private bool _isLowDiskSpace;
		private bool _isMakeShortcut;
        private UpdateServerConnectStatus _updateServerConnectStatus;
        private string _programName;

        public GameInstallationOptionsViewModel(INavigateService navigateService, IGameInstallService gameInstallService)
            : base(navigateService, gameInstallService)
        {
            // Making a shortcut is on by default.
            _isMakeShortcut = true;
            // The free space changes with the chosen path, so the warning is worked out again.
            this.WhenAnyValue(x => x.AvailableDiskSize).Subscribe(_ => UpdateLowDiskSpace());
        }

        public long InstalledFullSize
        {
            get => _installedFullSize;
            private set => this.RaiseAndSetIfChanged(ref _installedFullSize, value);
        }

        public bool IsLowDiskSpace
        {
            get => _isLowDiskSpace;
            private set => this.RaiseAndSetIfChanged(ref _isLowDiskSpace, value);
        }

        public bool IsMakeShortcut
        {
            get => _isMakeShortcut;
            set => this.RaiseAndSetIfChanged(ref _isMakeShortcut, value);
        }

        public UpdateServerConnectStatus UpdateServerConnectStatus
        {
            get => _updateServerConnectStatus;
            private set => this.RaiseAndSetIfChanged(ref _updateServerConnectStatus, value);
        }

        public string ProgramName
        {
            get => _programName;
            private set => this.RaiseAndSetIfChanged(ref _programName, value);
        }

        /// <summary>
        /// Takes the game and the handler of the chosen options, then asks the update server for the
        /// size of a full install.
        /// </summary>
        public override void Initialize(IGameConfig gameConfig, Action<GameInstallationOptions> confirmInstallationHandler)
        {
            GameId = gameConfig.GameId;
            ProgramName = gameConfig.ProgramName;
            // An empty folder gives null; otherwise the Installer subfolder of the game's download
            // folder.
            DownloadFolder = string.IsNullOrEmpty(gameConfig.DownloadFolder) ? null : Path.Combine(gameConfig.DownloadFolder, InstallerDownloadFolder);
            ConfirmInstallationHandler = confirmInstallationHandler;
            // Not awaited: Initialize returns while the size is fetched, with the status at
            // Checking.
            _ = ReadInstalledFullSizeAsync();
        }

        /// <summary>
        /// Hands the chosen path on and closes; nothing happens while the space is too low.
        /// </summary>
        protected override Task OnConfirmAsync()
        {
            // With low space the command returns and the overlay stays open.
            if (IsLowDiskSpace)
                return Task.CompletedTask;

            ConfirmInstallationHandler?.Invoke(new GameInstallationOptions(InstallPath));
            NavigateService?.CloseAdornerView();
            return Task.CompletedTask;
        }

        private async Task ReadInstalledFullSizeAsync()
        {
            UpdateServerConnectStatus = UpdateServerConnectStatus.Checking;
            var size = await GameInstallService.GetInstalledFullSizeWithTimeOutAsync(GameId);
            // The install service's NoSize value means no size was obtained; the status becomes
            // Failed and InstalledFullSize keeps its previous value.
            if (size == GameInstallService.NoSize)
            {
                UpdateServerConnectStatus = UpdateServerConnectStatus.Failed;
                return;
            }

            InstalledFullSize = size;
            UpdateServerConnectStatus = UpdateServerConnectStatus.Success;
            // The warning is worked out again now that the size is known.
            UpdateLowDiskSpace();
        }

        private void UpdateLowDiskSpace()
        {
            // Example: a full size of 10 GB needs 13 GB, so 12 GB free sets the warning. Until a
            // size arrives the field is 0, so the warning stays off.
            IsLowDiskSpace = AvailableDiskSize < _installedFullSize * ExtraInstalledSizeMultiple;
        }
	}
}
