/*
 * View model for a numeric password box, holding its size, the entered digits, input and delete
 * commands, and a status-change handler.
 */
using ZalvoMex.Events;
using System;
using System.Reactive;
using System.Windows.Input;
using Formula.Core.Extensions;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.ViewModels.Settings;
using ReactiveUI;

namespace ZalvoMex.ViewModels
{
    public class PasswordBoxViewModel : NGPViewModelBase
    {
        private readonly int _size;
        private NumericPassword _items;
        private readonly ICommand _inputCommand;
        private readonly ICommand _deleteCommand;
        private EventHandler<PasswordStatusChangedEventArgs> _passwordModelStatusChanged;
    }
}
