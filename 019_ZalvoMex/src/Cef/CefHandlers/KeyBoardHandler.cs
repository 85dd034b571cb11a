/*
 * A CefSharp keyboard handler that holds two callbacks, each mapping a Windows Forms key to a
 * bool.
 */
using CefSharp;
using System;
using System.Windows.Forms;

namespace ZalvoMex.Cef.CefHandlers
{
    public partial class KeyBoardHandler : IKeyboardHandler
    {
        private readonly Func<Keys, bool> _onKeyEvent;
        private readonly Func<Keys, bool> _onPreKeyEvent;
    }
}
