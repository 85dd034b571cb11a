using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.Data.GameServices;
using Formula.View.Core;
using Formula.View.Core.Adorner;
using Formula.Data.Game;
using ZalvoMex.Services.Game;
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
		/// <summary>
		/// Completes when the uninstall ends, so callers can await it.
		/// </summary>
		private TaskCompletionSource<bool> _tcs;
		private IEnumerable<IGameConfig> _gameConfigs;
		private readonly ICommand _closeCommand;
	}
}
