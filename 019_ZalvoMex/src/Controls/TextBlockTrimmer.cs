using ZalvoMex.Views;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace ZalvoMex.Controls
{
    [ContentProperty("Content")]
    [DefaultProperty("Content")]
    public partial class TextBlockTrimmer : ContentControl
    {
        private const string Ellipsis = "...";
        /// <summary>
        /// DependencyPropertyDescriptor lets the control watch Text changes, which a TextBlock
        /// exposes no plain event for.
        /// </summary>
        private static readonly System.ComponentModel.DependencyPropertyDescriptor TextPropertyDescriptor;
        private static readonly Size InifinitySize;
        private Size _constraint;
        private string _originalText;
        /// <summary>
        /// Set while the trimmer itself changes the text.
        /// </summary>
        private TextChangedEventScreener _textChangedScreener;

        static TextBlockTrimmer()
        {
            TextPropertyDescriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(TextBlock.TextProperty, typeof(TextBlock));
            InifinitySize = new Size(double.PositiveInfinity, double.PositiveInfinity);
        }

        /// <summary>
        /// A new text block is watched for text changes; the one it replaces is let go.
        /// </summary>
        protected override void OnContentChanged(object oldContent, object newContent)
        {
            if (oldContent is TextBlock oldTextBlock)
                TextPropertyDescriptor.RemoveValueChanged(oldTextBlock, OnTextChanged);
            if (newContent is TextBlock newTextBlock)
            {
                TextPropertyDescriptor.AddValueChanged(newTextBlock, OnTextChanged);
                _originalText = newTextBlock.Text;
            }
            else
            {
                _originalText = null;
            }
            base.OnContentChanged(oldContent, newContent);
        }

        /// <summary>
        /// Puts the whole text back, then cuts it from the end, adding the ellipsis, until it fits the
        /// width given.
        /// </summary>
        protected override Size MeasureOverride(Size constraint)
        {
            _constraint = constraint;
            if (Content is TextBlock textBlock && _originalText != null)
            {
                using (new TextChangedEventScreener(this))
                {
                    textBlock.Text = _originalText;
                    textBlock.Measure(InifinitySize);
                    for (var length = _originalText.Length - 1; length >= 0 && textBlock.DesiredSize.Width > _constraint.Width; length--)
                    {
                        textBlock.Text = _originalText.Substring(0, length) + Ellipsis;
                        textBlock.Measure(InifinitySize);
                    }
                }
            }
            return base.MeasureOverride(constraint);
        }

        /// <summary>
        /// A text set from outside becomes the new whole text; the trimmer's own cuts are screened out.
        /// </summary>
        private void OnTextChanged(object sender, EventArgs e)
        {
            if (_textChangedScreener != null)
                return;

            _originalText = ((TextBlock)sender).Text;
            InvalidateMeasure();
        }

        private partial class TextChangedEventScreener : IDisposable
        {
            /// <summary>
            /// Readonly back reference to the trimmer that owns this object.
            /// </summary>
            private readonly TextBlockTrimmer _textBlockTrimmer;

            public TextChangedEventScreener(TextBlockTrimmer textBlockTrimmer)
            {
                _textBlockTrimmer = textBlockTrimmer;
                _textBlockTrimmer._textChangedScreener = this;
            }

            public void Dispose()
            {
                _textBlockTrimmer._textChangedScreener = null;
            }
        }
    }
}
