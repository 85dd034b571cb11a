// Stand-in for the Logis log client (Formula.Infrastructure.Logis), which is not available here and
// has no server here: it keeps each payload until Flush, then writes it, with the user context, to
// the local log through the callback the payload came with.
using System;
using System.Collections.Concurrent;
using Formula.Services.Log.Models.Logis;
using Newtonsoft.Json;

namespace Formula.Infrastructure.Logis
{
    public sealed class LogisService : ILogisService
    {
        private readonly ConcurrentQueue<(ILogisLogPayload Payload, Action<string> WriteLog)> _pending = new ConcurrentQueue<(ILogisLogPayload, Action<string>)>();
        private string _userContext = string.Empty;

        public void WriteLog(ILogisLogPayload payload, Action<string> writeLog)
        {
            _pending.Enqueue((payload, writeLog));
        }

        public void SetUserContext(string userId, string country, string serviceRegion, int? companyCode)
        {
            _userContext = $"{userId}/{country}/{serviceRegion}/{companyCode}";
        }

        public void Flush()
        {
            while (_pending.TryDequeue(out var item))
            {
                item.WriteLog?.Invoke($"[Logis] [{item.Payload.Key}] [{_userContext}] {JsonConvert.SerializeObject(item.Payload)}");
            }
        }

        public void Dispose()
        {
            Flush();
        }
    }
}
