/*
 * A user control for one recommended game card, with a selection command and the CardItem to
 * display as dependency properties.
 */
using ZalvoMex.Models.GameCard;
using ReactiveUI;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// RecommendGameCardControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RecommendGameCardControl : UserControl
    {
        public RecommendGameCardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The same 1462 breakpoint that GameCardViewControl uses for its Medium size.
        /// </summary>
        private const int MediumWindowWidth = 1462;

        public static readonly DependencyProperty SelectCardItemCommandProperty =
            DependencyProperty.Register("SelectCardItemCommand", typeof(ReactiveCommand<object, System.Reactive.Unit>), typeof(RecommendGameCardControl), new PropertyMetadata());

        public static readonly DependencyProperty RecommendGameItemProperty =
            DependencyProperty.Register("RecommendGameItem", typeof(CardItem), typeof(RecommendGameCardControl), new PropertyMetadata());
    }
}
