// Stand-in for CefSharp.WinForms' ChromiumWebBrowser (CefSharp.WinForms package, not served here): a WinForms
// control that holds the address it was asked to show. No page is rendered: the Chromium engine is not here.
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        public string Address { get; private set; }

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
    }
}
