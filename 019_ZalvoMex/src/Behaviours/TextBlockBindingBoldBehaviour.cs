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

        /// <summary>
        /// Text between these marks is shown bold, the marks themselves not at all.
        /// </summary>
        private const string BoldStart = "<b>";
        private const string BoldEnd = "</b>";

        public string OriginalText
        {
            get => (string)GetValue(OriginalTextProperty);
            set => SetValue(OriginalTextProperty, value);
        }

        public Visibility ParentVisibility
        {
            get => (Visibility)GetValue(ParentVisibilityProperty);
            set => SetValue(ParentVisibilityProperty, value);
        }

        protected override void OnAttached()
        {
            base.OnAttached();
            ShowText();
        }

        private static void OriginalTextPrpertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((TextBlockBindingBoldBehaviour)d).ShowText();
        }

        /// <summary>
        /// The text is shown again each time the parent becomes visible.
        /// </summary>
        private static void ParentVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if ((Visibility)e.NewValue == Visibility.Visible)
                ((TextBlockBindingBoldBehaviour)d).ShowText();
        }

        /// <summary>
        /// Fills the TextBlock with OriginalText: every second piece between the marks is bold.
        /// </summary>
        private void ShowText()
        {
            if (AssociatedObject == null) return;

            AssociatedObject.Inlines.Clear();
            var pieces = (OriginalText ?? string.Empty).Split(new[] { BoldStart, BoldEnd }, System.StringSplitOptions.None);
            for (var i = 0; i < pieces.Length; i++)
                AssociatedObject.Inlines.Add(i % 2 == 1 ? new System.Windows.Documents.Bold(new System.Windows.Documents.Run(pieces[i])) : (System.Windows.Documents.Inline)new System.Windows.Documents.Run(pieces[i]));
        }
    }
}
