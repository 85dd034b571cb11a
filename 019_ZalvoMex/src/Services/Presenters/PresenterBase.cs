/*
 * Keeps the game id and presenter type given to Initialize; GameId is null before that, and an
 * override that skips the base call leaves both unset.
 */
namespace ZalvoMex.Services.Presenters
{
    public abstract class PresenterBase : IPresenter
    {
        private string _gameId;
        private PresenterType _presenterType;

        public PresenterType PresenterType => _presenterType;

        protected string GameId => _gameId;

        public virtual void Initialize(string gameId, PresenterType presenterType)
        {
            _gameId = gameId;
            _presenterType = presenterType;
        }
    }
}
