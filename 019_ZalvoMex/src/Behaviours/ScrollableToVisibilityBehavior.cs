/*
 * A behavior for a FrameworkElement that registers a ScrollViewer dependency property and its own
 * VerticalAlignment dependency property, both with empty metadata.
 */
using System.Windows.Interactivity;
using MahApps.Metro.Controls;
using ReactiveUI;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Reactive.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using static System.Windows.Controls.Dock;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// NavigationBarView에서 Minimum Visible Height가 있는 MenuControl를 처리합니다.
    /// </summary>
    public class ScrollableToVisibilityBehavior : Behavior<FrameworkElement>
    {
        /// <summary>
        /// Null until a ScrollViewer is bound.
        /// </summary>
        public static readonly DependencyProperty ScrollViewerProperty =
            DependencyProperty.Register("ScrollViewer", typeof(ScrollViewer), typeof(ScrollableToVisibilityBehavior), new PropertyMetadata());

        /// <summary>
        /// With no default given, this starts at the enum's first value, Top. It is the behavior's
        /// own property and is separate from FrameworkElement.VerticalAlignment.
        /// </summary>
        public static readonly DependencyProperty VerticalAlignmentProperty =
            DependencyProperty.Register("VerticalAlignment", typeof(VerticalAlignment), typeof(ScrollableToVisibilityBehavior), new PropertyMetadata());
    }
}
