namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// Stores the game ID and type given to Initialize.
    /// </summary>
    public abstract class PresenterBase : IPresenter
    {
        private string _gameId;
        private PresenterType _presenterType;
    }
}
