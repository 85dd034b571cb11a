using Formula.Core;
using Formula.View.Controls.ChatControl.Models;
using Formula.View.Core;
using Formula.View.Helpers.Hooks;
using NG.Chat;
using ZalvoMex.AttachedProperties;
using ZalvoMex.ViewModels.Chat;
using ZalvoMex.Views.Bases;
using ReactiveUI;
using System;
using System.Reactive.Disposables;
using System.Windows;
using XamlAnimatedGif;

namespace ZalvoMex
{
    public partial class SignInShellWindow : SignInShellWindowBase
    {
        /// <summary>
        /// A delegate taking an IDisposable; not readonly, so it may be assigned after construction
        /// or left null.
        /// </summary>
        private Action<IDisposable> _disposeAction;
        internal System.Windows.Controls.Button NavigateBack;
        internal MahApps.Metro.Controls.WindowCommands LeftWindowCommands;
        internal ReactiveUI.RoutedViewHost RoutedViewHost;
        internal System.Windows.Controls.ContentControl SocialContent;
    }
}
