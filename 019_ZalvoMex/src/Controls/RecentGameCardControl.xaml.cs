/*
 * A user control for recent game cards. It takes a flag for whether recent games exist, a card
 * selection command and the sequence of recent CardItems as dependency properties.
 */
using ZalvoMex.Models.GameCard;
using ReactiveUI;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// RecentGameCardControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class RecentGameCardControl : UserControl
    {
        public RecentGameCardControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// False until bound.
        /// </summary>
        public static readonly DependencyProperty HasRecentGamesProperty =
            DependencyProperty.Register("HasRecentGames", typeof(bool), typeof(RecentGameCardControl), new PropertyMetadata());

        /// <summary>
        /// Typed as ReactiveCommand&lt;object, Unit&gt;, so the selected card is passed as an
        /// untyped parameter.
        /// </summary>
        public static readonly DependencyProperty SelectCardItemCommandProperty =
            DependencyProperty.Register("SelectCardItemCommand", typeof(ReactiveCommand<object, System.Reactive.Unit>), typeof(RecentGameCardControl), new PropertyMetadata());

        /// <summary>
        /// Accepts any IEnumerable of CardItem; null until set.
        /// </summary>
        public static readonly DependencyProperty RecentGameCardItemsProperty =
            DependencyProperty.Register("RecentGameCardItems", typeof(System.Collections.Generic.IEnumerable<CardItem>), typeof(RecentGameCardControl), new PropertyMetadata());
    }
}
