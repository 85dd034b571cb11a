/*
 * Whether a game is not playing, playing or exiting.
 */
namespace ZalvoMex.Models
{
    public enum GamePlayingStatus
    {
        None,
        Playing,
        Exiting,
    }
}
