/*
 * Decides whether to show the front banners and lets the user step through them.
 * CheckIfNeedShowAsync loads the banner config, keeps the banners switched on and compares the
 * config's version with the one stored after the last showing. PostShowAsync stores the new
 * version once the banners are shown, so one config version is offered only once. The next and
 * previous commands move the current banner and are enabled only while a banner exists in that
 * direction.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using DynamicData;
using DynamicData.Binding;
using Formula.Services.Platform.Data.Contents;
using ZalvoMex.Properties;
using ZalvoMex.Services;
using ZalvoMex.ViewModels.Bases;
using Splat;
using static System.Reactive.Disposables.Disposable;
using ReactiveUI;
using Formula.Core;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.SelfUpdate;
using Formula.Storage;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.10.14.] 프론트 배너 뷰 모델 <see cref=" FrontBannerView.xaml"/>
	/// </summary>
	public class FrontBannerViewModel : FrontViewModelBase
	{
        /// <summary>
        /// File storage key of the banner config version last shown.
        /// </summary>
        private const string FrontBannerVersionKey = "FrontBanner_Version";

		/// <summary>
		/// Serialises overlapping checks, so two calls cannot refill the banner list at the same
		/// time.
		/// </summary>
		private readonly AsyncLock _asyncLock;
        private readonly IFileStorageService _fileStorageService;
        private readonly IList<FrontBanner> _frontBanners;
		private readonly ILogHandler _logHandler;
        private readonly INcContentService _ncContentService;
		private FrontBanner _currentBanner;
		private int _currentBannerNumber;
		private bool _isEnabledNextButton;
		private bool _isEnabledPrevButton;
		private int _totalBannerCount;
        /// <summary>
        /// The config version found by the last check that returned true; PostShowAsync stores it.
        /// </summary>
        private long _version;

        private readonly ICommand _navigateGameCommand;
		private readonly ICommand _navigateUriCommand;
		private readonly ICommand _nextBannerCommand;
		private readonly ICommand _prevBannerCommand;

        private readonly IObservableCollection<FrontBanner> _bannerItemSource;

        public FrontBannerViewModel(ILogHandler logHandler, INcContentService ncContentService, IFileStorageService fileStorageService)
        {
            _logHandler = logHandler;
            _ncContentService = ncContentService;
            _fileStorageService = fileStorageService;
            _asyncLock = new AsyncLock();
            _frontBanners = new List<FrontBanner>();
            _bannerItemSource = new ObservableCollectionExtended<FrontBanner>();
            // Each command runs only while its button flag is true, which keeps the index inside
            // the list.
            _nextBannerCommand = ReactiveCommand.Create(() => SetCurrentBanner(_currentBannerNumber + 1), this.WhenAnyValue(x => x.IsEnabledNextButton));
            _prevBannerCommand = ReactiveCommand.Create(() => SetCurrentBanner(_currentBannerNumber - 1), this.WhenAnyValue(x => x.IsEnabledPrevButton));
        }

        public IObservableCollection<FrontBanner> BannerItemSource => _bannerItemSource;

        public FrontBanner CurrentBanner
        {
            get => _currentBanner;
            private set => this.RaiseAndSetIfChanged(ref _currentBanner, value);
        }

        public int CurrentBannerNumber
        {
            get => _currentBannerNumber;
            private set => this.RaiseAndSetIfChanged(ref _currentBannerNumber, value);
        }

        public int TotalBannerCount
        {
            get => _totalBannerCount;
            private set => this.RaiseAndSetIfChanged(ref _totalBannerCount, value);
        }

        public bool IsEnabledNextButton
        {
            get => _isEnabledNextButton;
            private set => this.RaiseAndSetIfChanged(ref _isEnabledNextButton, value);
        }

        public bool IsEnabledPrevButton
        {
            get => _isEnabledPrevButton;
            private set => this.RaiseAndSetIfChanged(ref _isEnabledPrevButton, value);
        }

        public ICommand NextBannerCommand => _nextBannerCommand;

        public ICommand PrevBannerCommand => _prevBannerCommand;

        /// <summary>
        /// Loads the banner config; the banners are shown when some are switched on and their config
        /// version is not the one last shown.
        /// </summary>
        public override async Task<bool> CheckIfNeedShowAsync()
        {
            using (await _asyncLock.LockAsync())
            {
                var config = await _ncContentService.GetFrontBannerConfigAsync();
                // A null config or banner list gives an empty list; null banners and those not
                // switched on are dropped.
                var banners = config?.FrontBanners?.Where(x => x != null && x.IsShow).ToList() ?? new List<FrontBanner>();
                // Nothing stored yet reads as 0.
                var shownVersion = await _fileStorageService.GetObjectOrDefaultValueAsync(FrontBannerVersionKey, () => 0L);
                // An empty list returns first, so config is not null when its version is read.
                // Example: stored 5 and config version 5 returns false; version 6 shows the
                // banners.
                if (banners.Count == 0 || config.version == shownVersion)
                    return false;

                _version = config.version;
                _frontBanners.Clear();
                _frontBanners.AddRange(banners);
                // Load replaces the bound collection's contents with these banners.
                _bannerItemSource.Load(banners);
                // Set before SetCurrentBanner, which reads _totalBannerCount to enable the next
                // button.
                TotalBannerCount = banners.Count;
                SetCurrentBanner(0);
                _logHandler?.WriteLog($"[{nameof(FrontBannerViewModel)}] version {_version}, {banners.Count} banners");
                return true;
            }
        }

        public override async Task PostShowAsync()
        {
            // Without this, the same config version would be offered again at the next check.
            await _fileStorageService.AddOrUpdateObjectAsync(FrontBannerVersionKey, _version);
        }

        private void SetCurrentBanner(int number)
        {
            CurrentBannerNumber = number;
            // number must lie between 0 and the count minus 1; the commands' enabled states keep
            // it there.
            CurrentBanner = _frontBanners[number];
            IsEnabledPrevButton = number > 0;
            // Example with three banners: 0 enables next only, 1 enables both, 2 enables previous
            // only.
            IsEnabledNextButton = number < _totalBannerCount - 1;
        }
	}
}
