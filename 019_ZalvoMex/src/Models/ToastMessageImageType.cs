/*
 * Whether a toast shows a game image or none.
 */
namespace ZalvoMex.Models
{
    public enum ToastMessageImageType
    {
        None,
        Game,
    }
}
