/*
 * Contract for driving named embedded browsers: reloading, loading and navigating them by context
 * name, going back and forward, opening and closing popups, reporting the home content's state,
 * and announcing that the web interface has loaded.
 */
using System;
using System.Runtime.CompilerServices;
using ZalvoMex.Core.Enums;
using CefSharp;

namespace ZalvoMex.Services.WebService
{
    public interface IWebContentsController : IDisposable
    {
        event EventHandler WebInterfaceLoaded;
        IObservable<WebContentState> HomeStateObservable { get; }
        /// <summary>
        /// When methodName is omitted the compiler fills in the calling member's name, which the
        /// implementation writes to its log.
        /// </summary>
        void Reload(string browserContextName, string hostUri = null, bool needRefresh = true, bool needErrorAction = true, [CallerMemberName] string methodName = null);
        System.Threading.Tasks.Task LoadAsync(string browserContextName, string uri);
        void InitializeAllBrowser();
        void RegisterJavascriptObjectRepositories(string browserContextName);
        void Navigate(string browserContextName, string homeUri, bool useMainThreadScheduler = true);
        void NavigateToMenuOrDefault(string browserContextName, string uri, string menuId);
        void SetDefaultHomeUri(string browserContextName, string homeUri);
        void OnAddressChanged(Cef.WebBrowserKey webBrowserKey, string uri);
        bool GetIsBrowserInitialized(string browserContextName);
        void Refresh(string browserContextName, bool needErrorAction = false);
        void Back(string browserContextName);
        void Forward(string browserContextName);
        void ClosePopup(string browserContextName, string popupName);
        void OpenPopup(string browserContextName, string url, string popupName, int width, int height);
        bool IsHomeContentError();
        bool IsHomeContentValid();
        void SettingBrowserHidden(string browserContextName, bool hidden);
        void Clear();
        void SetWebInterfaceLoaded();
    }
}
