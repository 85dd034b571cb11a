/*
 * The view type, image type, texts, image URI and sound of a toast, plus actions for its settings
 * and click.
 */
using System;

namespace ZalvoMex.Models
{
    public interface IToastMessage
    {
        ToastMessageViewType ToastMessageViewType { get; set; }
        ToastMessageImageType ToastMessageImageType { get; set; }
        string Message { get; set; }
        string ImageUri { get; set; }
        string Sound { get; set; }
        Action SettingAction { get; set; }
        Action ClickAction { get; set; }
        string Title { get; set; }
    }
}
