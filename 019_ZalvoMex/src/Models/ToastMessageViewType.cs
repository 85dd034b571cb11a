/*
 * Toast layouts; Normal is the only one and, as the zero value, the default.
 */
namespace ZalvoMex.Models
{
    public enum ToastMessageViewType
    {
        Normal,
    }
}
