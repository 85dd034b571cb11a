/*
 * An abstract dialog window for a web form view model. It holds the title bar height, a web view
 * container and two cancel information codes.
 */
using ZalvoMex.Managers;
using ZalvoMex.ViewModels;
using ZalvoMex.Views;
using ZalvoMex.Views.Bases;
using System.Windows;
using System.Windows.Interop;
using Formula.Security;

namespace ZalvoMex.Windows
{
    public abstract class DialogWebformWindowBase<TViewModel> : DialogMetroWindowBase<TViewModel> where TViewModel : WebformViewModel
    {

        private int _titlebarHeight;

        private GeneralWebView _webViewContainer;
        private string _cancelInformationCode;
        private string _cancelInformationCodeKr;
    }
}
