/*
 * A display handler for Windows Forms browsers that keeps a callback for reporting fullscreen mode
 * changes.
 */
using CefSharp;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows.Controls;
using System.Windows.Forms;
using Control = System.Windows.Forms.Control;

namespace ZalvoMex.Cef.CefHandlers
{
    public class WinformMainDisplayHandler : DisplayHandler
    {
        private readonly FullscreenModeChangeHandler _fullscreenModeChangeHandler;
    }
}
