using System.Windows.Interactivity;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// 오버플로우가 됐을때 몇번으로 선택된 했는지 알려줍니다.
    /// </summary>
    public class OverflowListBoxBehavior : Behavior<ListBox>
    {
        private const double OverflowMargin = -5;

        /// <summary>
        /// Defaults to false, so the list counts as not overflowing until it reports otherwise.
        /// </summary>
        public static readonly DependencyProperty IsOverflowProperty =
            DependencyProperty.Register("IsOverflow", typeof(bool), typeof(OverflowListBoxBehavior), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to null until a selection is reported.
        /// </summary>
        public static readonly DependencyProperty CollapsedSelectedValueProperty =
            DependencyProperty.Register("CollapsedSelectedValue", typeof(object), typeof(OverflowListBoxBehavior), new PropertyMetadata(null));

        /// <summary>
        /// Same null default as above.
        /// </summary>
        public static readonly DependencyProperty HideItemsSourceProperty =
            DependencyProperty.Register("HideItemsSource", typeof(object), typeof(OverflowListBoxBehavior), new PropertyMetadata(null));
    }
}
