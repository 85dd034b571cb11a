/*
 * The kinds a card item can be; GameCardItem always takes Game.
 */
namespace ZalvoMex.Models.GameCard
{
    public enum CardItemType
    {
        Loading,
        Game,
        Error,
        Store,
        EndOfService,
    }
}
