namespace ZalvoMex.Models
{
    /// <summary>
    /// Common shape of game requests: each exposes a game id.
    /// </summary>
    public interface IGameRequest
    {
        string GameId { get; }
    }
}
