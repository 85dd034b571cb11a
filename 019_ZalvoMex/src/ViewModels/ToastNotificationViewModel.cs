/*
 * Holds one toast's display values, copied from the toast message when the view model is built.
 * The settings entry is visible only when the message has a setting action.
 */
using System;
using System.Windows.Input;
using Formula.View.Core;
using ZalvoMex.Models;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ZalvoMex.ViewModels.Bases;

namespace ZalvoMex.ViewModels
{
    public class ToastNotificationViewModel : NGPViewModelBase
    {
        private readonly INotificationService _notificationService;
        private Action _clickAction;
        private string _innerMessage;
        private bool _isSettingVisible;
        private Action _settingAction;
        private string _thumbnailUri;
        private string _title;
        private IToastMessage _toastMessage;
        private ICommand _clickCommand;
        private readonly ICommand _closeCommand;

        public ToastNotificationViewModel(INotificationService notificationService, IToastMessage toastMessage)
        {
            _notificationService = notificationService;
            _toastMessage = toastMessage;
            // Each value is read once, so later changes to the message object do not reach the
            // toast.
            _title = toastMessage.Title;
            _innerMessage = toastMessage.Message;
            _thumbnailUri = toastMessage.ImageUri;
            _clickAction = toastMessage.ClickAction;
            _settingAction = toastMessage.SettingAction;
            _isSettingVisible = toastMessage.SettingAction != null;
        }

        /// <summary>
        /// Title and InnerMessage are read-only and raise no change notification.
        /// </summary>
        public string Title => _title;

        public string InnerMessage => _innerMessage;
    }
}
