using System.Reactive.Linq;
using Formula.View.Core;
using ReactiveUI;
using ZalvoMex.Models;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// The banner over the top bar (<see cref="ZalvoMex.Views.TopBarBannerView"/>): the banner it shows
    /// and the command its close button runs with that banner.
    /// </summary>
    public class TopBarBannerViewModel : NGPViewModelBase
    {
        private TopBannerItem _bannerItem;

        public TopBarBannerViewModel()
        {
            // Hands the closed banner on, so the view can hide itself and delete that banner's image.
            CloseCommand = ReactiveCommand.Create<TopBannerItem, TopBannerItem>(banner => banner);
        }

        public TopBannerItem BannerItem
        {
            get => _bannerItem;
            set => this.RaiseAndSetIfChanged(ref _bannerItem, value);
        }

        public ReactiveCommand<TopBannerItem, TopBannerItem> CloseCommand { get; }
    }
}
