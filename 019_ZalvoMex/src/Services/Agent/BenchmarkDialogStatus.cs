/*
 * Names the states a benchmark dialog can report; PurpleTalkReceiver parses a status text into
 * them, ignoring case.
 */
namespace ZalvoMex.Services.Agent
{
    public enum BenchmarkDialogStatus
    {
        Exit,
        Loading,
        Running
    }
}
