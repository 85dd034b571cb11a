/*
 * Outgoing calls to a tool; PurpleTalkSender extends it for the talk tool.
 */
namespace ZalvoMex.Services.Agent
{
    public interface IPurpleBoxSender
    {
        void SendToken(string token);
        void RunBenchmark(string appGroupCode);
    }
}
