/*
 * Service contract exposing a LogType plus dispose, user-info and flush methods that ILogHandler
 * also declares.
 */
using Formula.Services.Log.Enums;

namespace Formula.Services.Log.Services
{
    public interface ILogService
    {
        LogType LogType { get; }

        void Dispose();

        void SetUserInfo(string userId,string accountCountry);

        void Flush();

        void FlushWithSleep();
    }
}
