using ZalvoMex.Helpers;
using ZalvoMex.Views;
using System.Windows;
using System.Windows.Controls;
using FrontBannerView = ZalvoMex.Views.FrontBannerView;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// FrontContentControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class FrontContentControl : UserControl
    {
        public FrontContentControl()
        {
            InitializeComponent();
            // The front views show the view models the start hands the front view controller.
            TutorialView.ViewModel = Splat.Locator.Current.GetService(typeof(ZalvoMex.ViewModels.TutorialViewModel)) as ZalvoMex.ViewModels.TutorialViewModel;
            FrontBannerView.ViewModel = Splat.Locator.Current.GetService(typeof(ZalvoMex.ViewModels.FrontBannerViewModel)) as ZalvoMex.ViewModels.FrontBannerViewModel;
            BetaGuideView.ViewModel = Splat.Locator.Current.GetService(typeof(ZalvoMex.ViewModels.BetaGuideViewModel)) as ZalvoMex.ViewModels.BetaGuideViewModel;
        }
    }
}
