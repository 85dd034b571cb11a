/*
 * Abstract base for web-content view models; each one names the browser context it shows.
 */
using Formula.Services.Log.Handlers;
using Formula.View.Core;

namespace ZalvoMex.ViewModels
{
    public abstract class WebContentViewModelBase : NGPViewModelBase
    {
        private readonly ILogHandler _logHandler;

        public abstract string BrowserName { get; }
    }
}
