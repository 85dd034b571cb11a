// Stand-in for CefSharp.Wpf's ChromiumWebBrowser (CefSharp.Wpf package, not served here): a WPF control
// that holds the address it was asked to show. No page is rendered: the Chromium engine is not here.
using System.Windows;
using System.Windows.Controls;

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl, IWebBrowser
    {
        public static readonly DependencyProperty AddressProperty = DependencyProperty.Register(
            nameof(Address), typeof(string), typeof(ChromiumWebBrowser), new PropertyMetadata(null));

        public string Address
        {
            get => (string)GetValue(AddressProperty);
            set => SetValue(AddressProperty, value);
        }

        /// <summary>Takes the address; nothing is fetched.</summary>
        public void Load(string url) => Address = url;

        public void Dispose()
        {
        }
    }
}
