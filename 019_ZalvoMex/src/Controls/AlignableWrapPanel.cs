/*
 * A custom panel with a HorizontalContentAlignment dependency property that defaults to Stretch.
 */
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// WrapPanel에 내부 ItemWidth는 조절하는 기능을 추가 합니다.
    /// </summary>
    public class AlignableWrapPanel : Panel
    {
        /// <summary>
        /// AffectsArrange makes any change re-run the arrange pass, so children are laid out again
        /// with the new alignment.
        /// </summary>
        public static readonly DependencyProperty HorizontalContentAlignmentProperty =
            DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(AlignableWrapPanel), new FrameworkPropertyMetadata(HorizontalAlignment.Stretch, FrameworkPropertyMetadataOptions.AffectsArrange));
    }
}
