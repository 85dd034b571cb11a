/*
 * A plain UserControl that loads its XAML and exposes one string dependency property, BrowserName.
 */
namespace ZalvoMex.Views
{
    using System.Windows;
    using Formula.View.Core;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Windows.Controls;
    using System.Windows.Interop;
    using System.Reactive;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Windows.Markup;

    /// <summary>
    /// PreloadWebView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class PreloadWebView : UserControl, IComponentConnector
    {
        public PreloadWebView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Defaults to an empty string rather than null. A reader that never gets a value therefore
        /// sees an empty name, not a null reference.
        /// </summary>
        public static readonly DependencyProperty BrowserNameProperty =
            DependencyProperty.Register(nameof(BrowserName), typeof(string), typeof(PreloadWebView), new PropertyMetadata(string.Empty));

        public string BrowserName
        {
            get => (string)GetValue(BrowserNameProperty);
            set => SetValue(BrowserNameProperty, value);
        }
    }
}
