/*
 * Common ground for install-option overlays: the install path with its drive's free space, the
 * download folder, the game id, and confirm and cancel commands. Subclasses supply the game and a
 * confirm handler in Initialize and decide in OnConfirmAsync what confirming does.
 */
using ZalvoMex.Services.Install;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.Data.Game;
using Formula.View.Core;
using ZalvoMex.Models;
using ReactiveUI;

namespace ZalvoMex.ViewModels
{
	public abstract class GameInstallationOptionViewModelBase : NGPViewModelBase
	{
		private string _installPath;
		private string _downloadFolder;
		private long _availableDiskSize;
		private Action<GameInstallationOptions> _confirmInstallationHandler;
		private string _gameId;

		private readonly ICommand _confirmCommand;
		private readonly ICommand _cancelCommand;
		private readonly ICommand _changeInstallPathCommand;
		private readonly INavigateService _navigateService;
		private readonly IGameInstallService _gameInstallService;

		protected GameInstallationOptionViewModelBase(INavigateService navigateService, IGameInstallService gameInstallService)
		{
			_navigateService = navigateService;
			_gameInstallService = gameInstallService;
			_confirmCommand = ReactiveCommand.CreateFromTask(OnConfirmAsync);
			// Cancel only closes the overlay; the confirm handler is not called.
			_cancelCommand = ReactiveCommand.Create(() => _navigateService.CloseAdornerView());
		}

		/// <summary>
		/// Setting it reads the free space of its drive again.
		/// </summary>
		public string InstallPath
		{
			get => _installPath;
			set
			{
				this.RaiseAndSetIfChanged(ref _installPath, value);
				// Read again on each set; a null or empty path gives 0 without asking the install
				// service.
				AvailableDiskSize = string.IsNullOrEmpty(value) ? 0 : _gameInstallService.GetAvailableDiskSize(value);
			}
		}

		public string DownloadFolder
		{
			get => _downloadFolder;
			protected set => this.RaiseAndSetIfChanged(ref _downloadFolder, value);
		}

		public long AvailableDiskSize
		{
			get => _availableDiskSize;
			private set => this.RaiseAndSetIfChanged(ref _availableDiskSize, value);
		}

		public string GameId
		{
			get => _gameId;
			protected set => this.RaiseAndSetIfChanged(ref _gameId, value);
		}

		public ICommand ConfirmCommand => _confirmCommand;

		/// <summary>
		/// Closes the options without installing.
		/// </summary>
		public ICommand CancelCommand => _cancelCommand;

		/// <summary>
		/// Not a notifying property: setting it raises no change.
		/// </summary>
		protected Action<GameInstallationOptions> ConfirmInstallationHandler
		{
			get => _confirmInstallationHandler;
			set => _confirmInstallationHandler = value;
		}

		protected INavigateService NavigateService => _navigateService;

		protected IGameInstallService GameInstallService => _gameInstallService;

		/// <summary>
		/// Called before the overlay is used; implementations set GameId and the handler.
		/// </summary>
		public abstract void Initialize(IGameConfig gameConfig, Action<GameInstallationOptions> confirmInstallationHandler);

		/// <summary>
		/// Run by ConfirmCommand.
		/// </summary>
		protected abstract Task OnConfirmAsync();
	}
}
