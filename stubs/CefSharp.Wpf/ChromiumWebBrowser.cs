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

        private readonly System.Collections.Generic.Stack<string> _back = new System.Collections.Generic.Stack<string>();
        private readonly System.Collections.Generic.Stack<string> _forward = new System.Collections.Generic.Stack<string>();

        /// <summary>Takes the address (the one before is kept to go back to); nothing is fetched.</summary>
        public void Load(string url)
        {
            if (Address != null)
                _back.Push(Address);
            _forward.Clear();
            Address = url;
        }

        public void Back()
        {
            if (_back.Count == 0)
                return;
            _forward.Push(Address);
            Address = _back.Pop();
        }

        public void Forward()
        {
            if (_forward.Count == 0)
                return;
            _back.Push(Address);
            Address = _forward.Pop();
        }

        public void Dispose()
        {
        }
    }
}
