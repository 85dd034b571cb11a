using System.Windows.Interactivity;
using ZalvoMex.Views;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// Binding된 Text의 특정 문자 or 문자열을 Bold처리 합니다.
    /// </summary>
    public partial class TextBlockBindingBoldBehaviour : Behavior<TextBlock>
    {
        /// <summary>
        /// The callback is the sole metadata argument, so it is a change callback and the default
        /// text is null.
        /// </summary>
        public static readonly DependencyProperty OriginalTextProperty =
            DependencyProperty.Register("OriginalText", typeof(string), typeof(TextBlockBindingBoldBehaviour), new PropertyMetadata(OriginalTextPrpertyChanged));

        /// <summary>
        /// Defaults to Visible, the enum's zero value. The callback fires only when the effective
        /// value changes.
        /// </summary>
        public static readonly DependencyProperty ParentVisibilityProperty =
            DependencyProperty.Register("ParentVisibility", typeof(Visibility), typeof(TextBlockBindingBoldBehaviour), new PropertyMetadata(ParentVisibilityChanged));
    }
}
