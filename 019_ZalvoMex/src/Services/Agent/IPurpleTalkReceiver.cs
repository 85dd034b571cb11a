/*
 * Talk-tool callbacks that PurpleTalkHandler invokes by name; every argument arrives as text and
 * the receiver parses it.
 */
namespace ZalvoMex.Services.Agent
{
    public interface IPurpleTalkReceiver
    {
        void SetChattingAlarmCount(string count);
        void GetToken(string arg);
        void DisplayRedDot(string isShow);
        void SetBenchmarkState(string status);
        void GoTo(string url);
    }
}
