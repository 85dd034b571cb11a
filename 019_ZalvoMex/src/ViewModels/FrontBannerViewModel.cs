using System.Collections.Generic;
using System.Reactive.Linq;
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
		/// Serializes async banner loading so two loads never interleave.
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
		/// <summary>
		/// Next and previous buttons are enabled from this count and the current number.
		/// </summary>
		private int _totalBannerCount;
        /// <summary>
        /// Bumped on each load; a result whose version is stale is dropped.
        /// </summary>
        private long _version;

        private readonly ICommand _navigateGameCommand;
		private readonly ICommand _navigateUriCommand;
		private readonly ICommand _nextBannerCommand;
		private readonly ICommand _prevBannerCommand;

        private readonly IObservableCollection<FrontBanner> _bannerItemSource;
	}
}
