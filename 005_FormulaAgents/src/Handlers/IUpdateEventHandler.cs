/*
 * Receives update and file-check progress plus error, stop, pause and finish events, each
 * identified by game id and tag. CanHandle reports whether a handler accepts events for a game id.
 * Progress is a checked count out of a total, for example 40 of 200.
 */
namespace Formula.Agents.Handlers
{
    internal interface IUpdateEventHandler
    {
        bool CanHandle(string gameId);
        void OnError(string gameId, uint code, string message, string tag);
        void OnStop(string gameId, string tag);
        void OnPause(string gameId, string tag);
        void OnUpdateProgress(string serviceNetwork,string gameId, string targetDirectory, ulong check, ulong total, string tag);
        void OnFileCheckProgress(string serviceNetwork, string gameId, string targetDirectory, ulong check, ulong total, string tag);
        void OnFinished(string gameId, string tag);
    }
}
