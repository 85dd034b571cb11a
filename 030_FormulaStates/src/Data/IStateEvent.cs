/*
 * Base contract for state events: each carries the game id it concerns.
 */
namespace Formula.States.Data
{
    public interface IStateEvent
    {
        string GameId { get; }
    }
}
