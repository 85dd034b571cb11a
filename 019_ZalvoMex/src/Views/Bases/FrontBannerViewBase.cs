namespace ZalvoMex.Views.Bases
{
    /// <summary>
    /// Non-generic base of the view, so its XAML can name it.
    /// </summary>
    public class FrontBannerViewBase : PurpleUserControlBase<ZalvoMex.ViewModels.FrontBannerViewModel>
    {
    }
}
