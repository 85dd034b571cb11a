using ZalvoMex.Services.Install;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.Data.Game;
using Formula.View.Core;
using ZalvoMex.Models;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// Base for install option dialogs; the confirm handler receives the chosen options.
	/// </summary>
	public abstract class GameInstallationOptionViewModelBase : NGPViewModelBase
	{
		private string _installPath;
		private string _downloadFolder;
		/// <summary>
		/// Free space on the target drive in bytes, compared with the needed size.
		/// </summary>
		private long _availableDiskSize;
		private Action<GameInstallationOptions> _confirmInstallationHandler;
		private string _gameId;

		private readonly ICommand _confirmCommand;
		private readonly ICommand _cancelCommand;
		private readonly ICommand _changeInstallPathCommand;
		private readonly INavigateService _navigateService;
		private readonly IGameInstallService _gameInstallService;

		public abstract void Initialize(IGameConfig gameConfig, Action<GameInstallationOptions> confirmInstallationHandler);

		protected abstract Task OnConfirmAsync();
	}
}
