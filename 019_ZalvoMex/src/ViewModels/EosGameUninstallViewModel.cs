/*
 * Removes a set of ended games one by one and reports the outcome through one completion source:
 * true when every removal succeeds, or the close result after a failure. Initialize must supply
 * the configs before UninstallAsync runs.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.Data.GameServices;
using Formula.View.Core;
using Formula.View.Core.Adorner;
using Formula.Data.Game;
using ZalvoMex.Services.Game;
using ReactiveUI;
using Splat;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [21.01.12] Purple On Epic Games 한 게임의 제거 과정을 표시할 뷰
	/// </summary>
	public class EosGameUninstallViewModel : NGPViewModelBase
	{
		private readonly INavigateService _navigateService;
		private readonly IGamePlayManager _gamePlayManager;
		private readonly IAdornerContentHostViewModel _adornerContentHost;
		private readonly ILogHandler _logHandler;
		private EosGameUninstallStatus _uninstallStatus;
		private string _normalMessage;
		private string _errorMessage;
		private TaskCompletionSource<bool> _tcs;
		private IEnumerable<IGameConfig> _gameConfigs;
		private readonly ICommand _closeCommand;

		public EosGameUninstallViewModel(INavigateService navigateService, IGamePlayManager gamePlayManager, ILogHandler logHandler)
		{
			_navigateService = navigateService;
			_gamePlayManager = gamePlayManager;
			_logHandler = logHandler;
			// Created once per view model: whichever of success or close sets it first wins, and
			// later sets change nothing.
			_tcs = new TaskCompletionSource<bool>();
			_closeCommand = ReactiveCommand.Create(() =>
			{
				// Set before the overlay closes, so an UninstallAsync waiting after an error
				// returns false.
				_tcs.TrySetResult(false);
				_navigateService?.CloseAdornerView();
			});
		}

		public EosGameUninstallStatus UninstallStatus
		{
			get => _uninstallStatus;
			private set => this.RaiseAndSetIfChanged(ref _uninstallStatus, value);
		}

		public string ErrorMessage
		{
			get => _errorMessage;
			private set => this.RaiseAndSetIfChanged(ref _errorMessage, value);
		}

		public ICommand CloseCommand => _closeCommand;

		/// <summary>
		/// The ended games this screen removes.
		/// </summary>
		public void Initialize(IEnumerable<IGameConfig> gameConfigs)
		{
			_gameConfigs = gameConfigs;
		}

		/// <summary>
		/// Removes the games one after another: true when all are gone; a game that stays shows
		/// the error until the screen is closed.
		/// </summary>
		public async Task<bool> UninstallAsync()
		{
			UninstallStatus = EosGameUninstallStatus.Uninstalling;
			foreach (var gameConfig in _gameConfigs)
			{
				// The first failure ends the loop; later games are not tried.
				if (!await _gamePlayManager.UninstallGameAsync(gameConfig.GameId))
				{
					_logHandler?.WriteLog($"[{nameof(UninstallAsync)}] {gameConfig.GameId} not uninstalled");
					// The failed game's id is what the error shows.
					ErrorMessage = gameConfig.GameId;
					UninstallStatus = EosGameUninstallStatus.Error;
					// Waits until the user closes the screen; the close sets false, so this
					// returns false.
					return await _tcs.Task;
				}
			}

			// Set so that a close after success does not change the result.
			_tcs.TrySetResult(true);
			return true;
		}
	}
}
