/*
 * A presenter bound by Initialize to one game id and presenter type.
 */
namespace ZalvoMex.Services.Presenters
{
    public interface IPresenter
    {
        PresenterType PresenterType { get; }

        void Initialize(string gameId, PresenterType presenterType);
    }
}
