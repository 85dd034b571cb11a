/*
 * The forms a game title can be shown in, from pod only to full title.
 */
namespace ZalvoMex.Models
{
    public enum GameTitleType
    {
        GamePodTitle,
        ServerOrBuildTitle,
        FullTitle,
        FullTitleWithoutPublisher,
    }
}
