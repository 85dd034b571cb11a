/*
 * Adapts a WPF Window to the MvvmDialogs IWindow interface, keeping the window and an enabled
 * flag.
 */
using System.Windows;
using MvvmDialogs;

namespace ZalvoMex.Infrastructure.Dialogs {
    public class NGPWindowWrapper : IWindow {

        #region Private Readonly Fields

        private readonly Window _window;

        #endregion

        #region Private Fields

        private bool _isEnabled;

        #endregion
    }
}
