/*
 * Exposes the card item a game card background control currently shows.
 */
namespace ZalvoMex.Models
{
    public interface IGameCardBackgroundConvertibleControl
    {
        GameCard.CardItem CurrentCardItem { get; }
    }
}
