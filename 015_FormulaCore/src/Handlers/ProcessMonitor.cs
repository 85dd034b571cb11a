using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

namespace Formula.Core.Handlers
{
    public class ProcessMonitor
    {
        private const int DefaultTimeoutInterval = 30; // 30sec
        private const int AliveCheckInterval = 300;    // 300ms
        
        public ProcessMonitorResult ProcessResult { get; private set; }
        private System.Threading.CancellationTokenSource _cts = null;

        /// <summary>
        /// Throws on a null path; the process is started synchronously before any monitoring
        /// begins.
        /// </summary>
        public Task StartAsync(string path, string argument, Predicate<Process> processPredicator, int timeoutSecond = DefaultTimeoutInterval)
        {
            if (path == null)
                throw new ArgumentNullException(nameof(path));

            // 실행 파일 정보 설정
            var process = new ProcessStartInfo
            {
                FileName = path,
                Arguments = argument,
                UseShellExecute = true,
                Verb = "open",
                WorkingDirectory = Path.GetDirectoryName(path)
            };

            // 실행 시도
            var runProcess = new Process
            {
                StartInfo = process,
                EnableRaisingEvents = true
            };

            runProcess.Start();
            // The exit code stays 0 until the monitor task records a real one.
            ProcessResult = new ProcessMonitorResult(runProcess.ProcessName, 0);

            _cts = new System.Threading.CancellationTokenSource();
            TimeSpan timeout = TimeSpan.FromSeconds(timeoutSecond);
            _cts.CancelAfter(timeout);

            Task timeoutTask = Task.Delay(timeout, _cts.Token);

            // Ends on whichever finishes first; both are tied to a token cancelled after the
            // timeout, so if the timeout wins the monitor's Task.Delay throws cancellation inside
            // that task.
            return Task.WhenAny(RunMonitorTaskAsync(runProcess, processPredicator, _cts.Token), timeoutTask);
        }

        private async Task RunMonitorTaskAsync(Process process, Predicate<Process> processPredicator, System.Threading.CancellationToken token)
        {
            int exitCode = 0;
            while (!token.IsCancellationRequested)
            {
                // Polls every 300 ms.
                await Task.Delay(AliveCheckInterval, token).ConfigureAwait(continueOnCapturedContext: false);

                if (processPredicator(process))
                {
                    // A matching process that is still running stops monitoring with exit code 0.
                    if (process.HasExited is false)
                    {
                        break;
                    }

                    exitCode = process.ExitCode;
                    break;
                }
            }

            // Reading ProcessName after the process has exited can throw.
            string name = process.HasExited ? ProcessResult.ProcessName : process.ProcessName;
            ProcessResult = new ProcessMonitorResult(name, exitCode);

            _cts?.Dispose();
            process?.Dispose();
        }
    }

    public class ProcessMonitorResult
    {
        public ProcessMonitorResult(string processName, int exitCode)
        {
            ProcessName = processName;
            ExitCode = exitCode;
        }

        public string ProcessName { get; set; }
        /// <summary>
        /// Formats the exit code as eight hex digits; -1 gives 0xFFFFFFFF.
        /// </summary>
        public string HResult => $"0x{ExitCode:X8}"; // exit code

        public int ExitCode { get; set; }
    }
}
