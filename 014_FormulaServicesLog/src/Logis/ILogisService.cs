using System;
using Formula.Services.Log.Models.Logis;

namespace Formula.Infrastructure.Logis
{
    /// <summary>
    /// The Logis log client LogHandler writes payloads through; only the members LogHandler calls.
    /// </summary>
    public interface ILogisService : IDisposable
    {
        void WriteLog(ILogisLogPayload payload, Action<string> writeLog);

        void SetUserContext(string userId, string country, string serviceRegion, int? companyCode);

        void Flush();
    }
}
