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

        /// <summary>
        /// Raised when the dialog is answered, so its window closes.
        /// </summary>
        public event EventHandler CloseRequested;

        /// <summary>
        /// Counts down once a second, showing the seconds left in the countdown message; at zero
        /// the timer stops and the timeout handler runs.
        /// </summary>
        public void StartCountdown(int seconds, string countdownMessage, Action timeoutHandler)
        {
            _timeoutHandler = timeoutHandler;
            var left = seconds;
            CountdownMessage = string.Format(countdownMessage ?? "{0}", left);
            _timer = new DispatcherTimer { Interval = TimeSpan.FromSeconds(1) };
            _timer.Tick += (s, e) =>
            {
                left--;
                CountdownMessage = string.Format(countdownMessage ?? "{0}", left);
                if (left > 0)
                    return;
                _timer.Stop();
                _timeoutHandler?.Invoke();
            };
            _timer.Start();
        }

        /// <summary>
        /// Answers the dialog (which closes its window) and stops any countdown.
        /// </summary>
        public void Close(bool? result)
        {
            _timer?.Stop();
            DialogResult = result;
            CloseRequested?.Invoke(this, EventArgs.Empty);
        }
    }
}
