/*
 * Abstract base that popup view models derive from; it keeps a private log handler and a
 * background flag.
 */
using System.Windows;
using Formula.Services.Log.Handlers;
using Formula.View.Core;

namespace ZalvoMex.ViewModels.Bases
{
    public abstract class PopupViewModelBase : NGPViewModelBase
    {
        private readonly ILogHandler _logHandler;
        private bool _needSetBackground;

    }
}
