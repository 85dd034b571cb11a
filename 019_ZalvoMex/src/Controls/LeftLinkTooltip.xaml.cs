/*
 * Tooltip content with a message, link text, a link click command and an external-link flag, all
 * exposed as dependency properties for binding from XAML.
 */
using ReactiveUI;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// Update Center에 툴팁 중 팝업이 열릴때 (Left) content입니다. 
    /// </summary>
    public partial class LeftLinkTooltip : UserControl
    {
        public LeftLinkTooltip()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Message text; null until bound.
        /// </summary>
        public static readonly DependencyProperty MessageProperty =
            DependencyProperty.Register("Message", typeof(string), typeof(LeftLinkTooltip), new PropertyMetadata());

        /// <summary>
        /// Text of the link; null until bound.
        /// </summary>
        public static readonly DependencyProperty LinkTextProperty =
            DependencyProperty.Register("LinkText", typeof(string), typeof(LeftLinkTooltip), new PropertyMetadata());

        /// <summary>
        /// ReactiveCommand&lt;object, Unit&gt;, so any click parameter passes through.
        /// </summary>
        public static readonly DependencyProperty LinkClickCommandProperty =
            DependencyProperty.Register("LinkClickCommand", typeof(ReactiveCommand<object, System.Reactive.Unit>), typeof(LeftLinkTooltip), new PropertyMetadata());

        /// <summary>
        /// False unless set, since no default is given.
        /// </summary>
        public static readonly DependencyProperty IsExternalLinkProperty =
            DependencyProperty.Register("IsExternalLink", typeof(bool), typeof(LeftLinkTooltip), new PropertyMetadata());
    }
}
