// Stand-in for CefSharp.WinForms' ChromiumWebBrowser (CefSharp.WinForms package, not served here): a WinForms
// control that holds the address it was asked to show. No page is rendered: the Chromium engine is not here.
using System.Windows.Forms;

namespace CefSharp.WinForms
{
    public class ChromiumWebBrowser : Control, IWebBrowser
    {
        public string Address { get; private set; }

        /// <summary>Takes the address; nothing is fetched.</summary>
        public void Load(string url) => Address = url;
    }
}
