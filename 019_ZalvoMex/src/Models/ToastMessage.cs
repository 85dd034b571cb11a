/*
 * A toast notification model holding view and image types, texts, an image, a sound and two
 * actions. Several fields are reached twice: once through read-only public properties, and once
 * through the settable ToastMessageViewType and ToastMessageImageType and the explicit
 * IToastMessage Title and Message. A write through either path therefore shows in both.
 */
using System;

namespace ZalvoMex.Models
{
    public partial class ToastMessage : IToastMessage
    {
        private ToastMessageViewType _viewType;
        private ToastMessageImageType _imageType;
        private string _title;
        private string _message;
        private string _description;
        private Action _primaryAction;
        private Action _secondaryAction;
        private string _additionalMessage;

        public ToastMessageViewType ViewType
        {
            get
            {
                return this._viewType;
            }
        }

        public ToastMessageImageType ImageType
        {
            get
            {
                return this._imageType;
            }
        }

        public string Title
        {
            get
            {
                return this._title;
            }
        }

        public string Message
        {
            get
            {
                return this._message;
            }
        }

        public string Description
        {
            get
            {
                return this._description;
            }
        }

        public string AdditionalMessage
        {
            get
            {
                return this._additionalMessage;
            }
        }

        /// <summary>
        /// These are settable aliases of ViewType and ImageType over the same fields.
        /// </summary>
        public ToastMessageViewType ToastMessageViewType
        {
            get => this._viewType;
            set => this._viewType = value;
        }

        public ToastMessageImageType ToastMessageImageType
        {
            get => this._imageType;
            set => this._imageType = value;
        }

        /// <summary>
        /// Explicit interface implementation: Title and Message can be set only through an
        /// IToastMessage reference, since the public properties above are read-only.
        /// </summary>
        string IToastMessage.Title
        {
            get => this._title;
            set => this._title = value;
        }

        string IToastMessage.Message
        {
            get => this._message;
            set => this._message = value;
        }

        /// <summary>
        /// Auto-properties, unlike the rest, with no field shared with another member.
        /// </summary>
        public string ImageUri { get; set; }

        public string Sound { get; set; }

        /// <summary>
        /// A click on the toast runs the primary action.
        /// </summary>
        public Action ClickAction
        {
            get => this._primaryAction;
            set => this._primaryAction = value;
        }

        /// <summary>
        /// The settings entry runs the secondary action.
        /// </summary>
        public Action SettingAction
        {
            get => this._secondaryAction;
            set => this._secondaryAction = value;
        }
    }
}
