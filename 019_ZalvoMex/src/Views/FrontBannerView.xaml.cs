/*
 * Code-behind for a front banner view that loads its markup and holds a download service field.
 */
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Services;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class FrontBannerView : FrontBannerViewBase
{
    public FrontBannerView()
    {
        InitializeComponent();
    }

    private readonly IDownloadService _downloadService;
}
