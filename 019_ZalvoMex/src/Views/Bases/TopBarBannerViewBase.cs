namespace ZalvoMex.Views.Bases
{
    using System.Drawing;
    using System.Windows.Input;
    using Formula.Core.Browsers;
    using ReactiveUI;

    /// <summary>
    /// Non-generic base of the view, so its XAML can name it.
    /// </summary>
    public class TopBarBannerViewBase : PurpleUserControlBase<ZalvoMex.ViewModels.TopBarBannerViewModel>
    {
        /// <summary>
        /// Opens the link it is given in the user's default browser.
        /// </summary>
        public ICommand OpenBrowserCommand { get; } = ReactiveCommand.Create<string>(link => new DefaultBrowser().Open(link, Rectangle.Empty, false, false));
    }
}
