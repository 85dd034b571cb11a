/*
 * The four game card sizes from Small to Max, chosen by window width.
 */
namespace ZalvoMex.Controls
{
    public enum GameCardSize
    {
        Small,
        Medium,
        Large,
        Max
    }
}
