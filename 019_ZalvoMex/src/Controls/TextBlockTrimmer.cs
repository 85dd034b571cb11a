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

        private partial class TextChangedEventScreener : IDisposable
        {
            /// <summary>
            /// Readonly back reference to the trimmer that owns this object.
            /// </summary>
            private readonly TextBlockTrimmer _textBlockTrimmer;
        }
    }
}
