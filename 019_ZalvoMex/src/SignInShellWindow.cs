using Formula.Core;
using Formula.View.Core;
using ZalvoMex.AttachedProperties;
using ZalvoMex.Views.Bases;
using ReactiveUI;
using System;
using System.Reactive.Disposables;
using System.Windows;

namespace ZalvoMex
{
    public partial class SignInShellWindow : SignInShellWindowBase
    {
        public SignInShellWindow()
        {
            InitializeComponent();
            // Shown, the window activates its view model, which then signs in.
            this.WhenActivated(disposeAction => _disposeAction = disposeAction);
        }

        /// <summary>
        /// A delegate taking an IDisposable; not readonly, so it may be assigned after construction
        /// or left null.
        /// </summary>
        private Action<IDisposable> _disposeAction;
    }
}
