/*
 * Controls benchmarks: start and stop, opening one for an app group code, dialog handling and
 * status, and a per-game observable stream of BenchmarkServiceStatus.
 */
using System;
using System.Threading.Tasks;
using ZalvoMex.Services.Agent;

namespace ZalvoMex.Services
{
    public interface IBenchmarkService
    {
        void Start();
        void Stop();
        Task OpenBenchmarkAsync(string appGroupCode);
        void OpenDialogOnFailed();
        void UpdateDialogStatus(BenchmarkDialogStatus status);
        IObservable<BenchmarkServiceStatus> GetObservableStatus(string gameId);
    }
}
