using Formula.Storage;
using ZalvoMex.Services;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.ViewModels.Bases;
using ReactiveUI;
using System.Windows.Input;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [22.05.30] 베타 테스터 가이드 화면 ViewModel <see cref="BetaGuideView.xaml"/>
	/// </summary>
	public class BetaGuideViewModel : FrontViewModelBase
	{
        private readonly IFileStorageService _fileStorageService;
        private readonly ISwitchSelfUpdateService _switchSelfUpdateService;
        private readonly IRoleOptionProvider _roleOptionProvider;
        private readonly ISelfUpdateService _selfUpdateService;

		/// <summary>
		/// Drives the touch scroll handling of the guide view.
		/// </summary>
		private bool _isVerticalScrollBarVisible;
		
		private readonly ICommand _onManagedScrollChangedCommand;
        private readonly ICommand _switchSelfUpdateCommand;
 	}
}
