/*
 * A behavior for a ScrollViewer that registers four dependency properties: CurrentMenu as an
 * untyped object, ScrollDuration as a double defaulting to 1.5, ScrollMargin as a Thickness and
 * ScrollToVerticalOffset as a double.
 */
using System.Windows.Interactivity;
using ZalvoMex.Services;
using ZalvoMex.ViewModels;
using ReactiveUI;
using Splat;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// ItemSource에 특정 아이템으로 스크롤합니다.
    /// </summary>
    public class ScrollToBehavior : Behavior<ScrollViewer>
    {
        /// <summary>
        /// Typed as object, so any item from the bound source can be set; it defaults to null.
        /// </summary>
        public static readonly DependencyProperty CurrentMenuProperty =
           DependencyProperty.Register("CurrentMenu", typeof(object), typeof(ScrollToBehavior), new PropertyMetadata());

        /// <summary>
        /// Defaults to 1.5 when XAML does not set it.
        /// </summary>
        public static readonly DependencyProperty ScrollDurationProperty =
           DependencyProperty.Register("ScrollDuration", typeof(double), typeof(ScrollToBehavior), new PropertyMetadata(1.5));

        /// <summary>
        /// Empty metadata on a Thickness gives a default of zero on all four sides.
        /// </summary>
        public static readonly DependencyProperty ScrollMarginProperty =
           DependencyProperty.Register("ScrollMargin", typeof(Thickness), typeof(ScrollToBehavior), new PropertyMetadata());

        /// <summary>
        /// Defaults to 0 because no default is given for the double.
        /// </summary>
        public static readonly DependencyProperty ScrollToVerticalOffsetProperty =
           DependencyProperty.Register("ScrollToVerticalOffset", typeof(double), typeof(ScrollToBehavior), new PropertyMetadata());
    }
}
