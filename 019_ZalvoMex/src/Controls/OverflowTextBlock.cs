/*
 * A TextBlock with an IsOverflow dependency property for reporting that its text overflows.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// Text가 오버플로우 되면 알려줍니다.
    /// </summary>
    public class OverflowTextBlock : TextBlock
    {
        /// <summary>
        /// Starts false, so no overflow is reported until it is set.
        /// </summary>
        public static readonly DependencyProperty IsOverflowProperty =
           DependencyProperty.Register("IsOverflow", typeof(bool), typeof(OverflowTextBlock), new PropertyMetadata(false));
    }
}
