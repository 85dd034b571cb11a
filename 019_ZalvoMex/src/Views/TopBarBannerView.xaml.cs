/*
 * A top-bar banner view that wires itself up on activation. When it is activated and IsValid is
 * true, a click on its background button sends the banner's link to OpenBrowserCommand. The banner
 * image source is bound from the view model's image name through the download service's full-path
 * lookup. The view model's close command hides the view and asks the service to delete the banner
 * image file. Each subscription goes into the activation disposables, so all of them end on
 * deactivation.
 */
namespace ZalvoMex.Views
{
    #region Using Directives

    using ZalvoMex.Common;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Markup;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Reactive.Linq;
    using Formula.View.Core;
    using Services;

    #endregion

    /// <summary>
    /// TopBarBannerView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class TopBarBannerView : TopBarBannerViewBase, IComponentConnector
    {
        /// <summary>
        /// Static, so every instance shares one service. Each construction reassigns it with the
        /// service resolved at that time.
        /// </summary>
        private static IDownloadService _downloadService;

        [DesignerOnlyConstructor]
        public TopBarBannerView()
        {
            _downloadService = this.GetService<IDownloadService>();

            // Runs on each activation, and the subscriptions added to d are disposed on
            // deactivation.
            this.WhenActivated(d =>
            {
                // IsValid is read once per activation. A later change adds or removes no
                // subscriptions until the next activation.
                if (IsValid == false) return;

                // Each click reads BannerItem.Link at click time, not at activation, so a changed
                // banner sends its current link.
                d.Add(this.BackgroundButton.Events().Click
                    .Select(s => BannerItem.Link)
                    .InvokeCommand(this, x => x.OpenBrowserCommand));

                // The converter passes the image name together with ContentCategory.Banner to get
                // the full file path used as the image source.
                d.Add(this.OneWayBind(this.ViewModel,
                        vm => vm.BannerItem.DataBinding.ImageName,
                        v => v.BannerImage.Source,
                        s => _downloadService.GetImageFullPath(ContentCategory.Banner, s)));

                // The command yields the banner item, whose image name gives the same path that
                // the image was bound from.
                d.Add(this.ViewModel.CloseCommand.Subscribe(button =>
                    {
                        // Collapsed rather than Hidden, so the banner also gives up its space in
                        // the layout.
                        this.Visibility = Visibility.Collapsed;

                        _downloadService.TryDeleteFile(_downloadService.GetImageFullPath(ContentCategory.Banner, button.DataBinding.ImageName));
                    }));

            });
        }
        /// <summary>
        /// Gets or sets the BannerItem.
        /// </summary>
        public static readonly DependencyProperty BannerItemProperty =
            DependencyProperty.Register(nameof(BannerItem), typeof(MasterBannerImageDataBinding), typeof(TopBarBannerView), new FrameworkPropertyMetadata(null,FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>
        /// Registered without metadata, so it defaults to null.
        /// </summary>
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(TopBarBannerView));

        /// <summary>
        /// Gets or sets the IsValid.
        /// </summary>
        public static readonly DependencyProperty IsValidProperty =
            DependencyProperty.Register(nameof(IsValid), typeof(bool), typeof(TopBarBannerView), new FrameworkPropertyMetadata(false,FrameworkPropertyMetadataOptions.AffectsMeasure));

        public MasterBannerImageDataBinding BannerItem
        {
            get => (MasterBannerImageDataBinding)GetValue(BannerItemProperty);
            set => SetValue(BannerItemProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        /// <summary>
        /// Starts false, so unless it is set before activation, no banner wiring happens.
        /// </summary>
        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }
    }
}
