/*
 * A contract that creates a progress context for a given game id.
 */
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using Formula.Services.Log.Handlers;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services
{
    public interface IProgressContextFactory
    {
        IProgressContext Create(string gameId);
    }
}
