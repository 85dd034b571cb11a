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
        }
    }
}
