using System;
using System.Windows.Threading;
using System.Windows;
using Formula.Core;
using Formula.Data;
using Formula.Domain;
using MvvmDialogs;
using ZalvoMex.Controls;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.ViewModels.Bases;
using Application = System.Windows.Application;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Message box dialog that can close itself through a timer and call a timeout handler.
    /// </summary>
    public class MessageBoxViewModel : DialogViewModelBase
    {
        private DispatcherTimer _timer;
        /// <summary>
        /// Holds the action to run when _timer elapses; it may stay unset.
        /// </summary>
        private Action _timeoutHandler;
    }
}
