/*
 * Readies or loads a named browser on an address, falling back to the browser's own address when
 * none is given.
 */
using CefSharp;
using System.Threading.Tasks;

namespace ZalvoMex.Services.WebService
{
    public interface IWebContentsLoader
    {
        Task<bool> InitializeAsync(string browserContextName, bool needRefresh = true, string uri = null, System.Action<IWebBrowser> configureBeforeLoad = null);
        Task LoadAsync(string browserContextName, string uri = null);
    }
}
