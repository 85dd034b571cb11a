/*
 * A static holder for the storyboard name MultiListQuickOff.
 */
namespace ZalvoMex.Handlers;

public static class PurpleStoryBoardNames {
    public static readonly string MultiListQuickOff;
}
