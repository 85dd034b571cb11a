using System.Threading.Tasks;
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
        /// <summary>
        /// File storage key of the flag set once the guide has been shown.
        /// </summary>
        private const string BetaGuideShownKey = "BetaGuide_Shown";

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

        public BetaGuideViewModel(IFileStorageService fileStorageService, ISwitchSelfUpdateService switchSelfUpdateService,
            IRoleOptionProvider roleOptionProvider, ISelfUpdateService selfUpdateService)
        {
            _fileStorageService = fileStorageService;
            _switchSelfUpdateService = switchSelfUpdateService;
            _roleOptionProvider = roleOptionProvider;
            _selfUpdateService = selfUpdateService;
            _onManagedScrollChangedCommand = ReactiveCommand.Create<bool>(visible => IsVerticalScrollBarVisible = visible);
            _switchSelfUpdateCommand = ReactiveCommand.CreateFromTask(SwitchSelfUpdateAsync);
        }

        public bool IsVerticalScrollBarVisible
        {
            get => _isVerticalScrollBarVisible;
            private set => this.RaiseAndSetIfChanged(ref _isVerticalScrollBarVisible, value);
        }

        /// <summary>
        /// Takes whether the guide's vertical scroll bar is now visible.
        /// </summary>
        public ICommand OnManagedScrollChangedCommand => _onManagedScrollChangedCommand;

        /// <summary>
        /// Closes the guide and switches the launcher to the beta build.
        /// </summary>
        public ICommand SwitchSelfUpdateCommand => _switchSelfUpdateCommand;

        /// <summary>
        /// Shown once, and only to a user whose role allows switching the build.
        /// </summary>
        public override async Task<bool> CheckIfNeedShowAsync()
        {
            if (_roleOptionProvider.GetNoSwitchUpdate())
                return false;

            return !await _fileStorageService.GetObjectOrDefaultValueAsync(BetaGuideShownKey, () => false);
        }

        public override async Task PostShowAsync()
        {
            await _fileStorageService.AddOrUpdateObjectAsync(BetaGuideShownKey, true);
        }

        private async Task SwitchSelfUpdateAsync()
        {
            Close();
            await _switchSelfUpdateService.StartAsync();
        }
 	}
}
