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
        /// The UnsetValue default tells "never set" apart from an explicit null selection.
        /// </summary>
        public static readonly DependencyProperty CollapsedSelectedValueProperty =
            DependencyProperty.Register("CollapsedSelectedValue", typeof(object), typeof(OverflowListBoxBehavior), new PropertyMetadata(DependencyProperty.UnsetValue));

        /// <summary>
        /// Same UnsetValue default as above, for the same reason.
        /// </summary>
        public static readonly DependencyProperty HideItemsSourceProperty =
            DependencyProperty.Register("HideItemsSource", typeof(object), typeof(OverflowListBoxBehavior), new PropertyMetadata(DependencyProperty.UnsetValue));
    }
}
