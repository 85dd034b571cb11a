/*
 * Runs one installer or uninstaller process and turns its outcome into an
 * InstallerExecutionResult. Subclasses build the ProcessStartInfo and can override OnStartProcess
 * and IsSucceed. ExecuteAsync logs stderr as it arrives, waits for the exit, then logs stdout.
 * While the process runs, its id is stored so ExitAsync can kill the whole tree. Exceptions are
 * logged and come back as an Error result instead of being thrown.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;
using Formula.Core.Extensions;
using Formula.Core.Helpers;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;

namespace Formula.Install.Executor
{
    public abstract class InstallerExecutorBase : IInstallerExecutor
    {
        private readonly ILogHandler _logHandler;
        /// <summary>
        /// The id is 0 before the first run and -1 after a run; ExitAsync kills only when the id is
        /// positive.
        /// </summary>
        protected int ProcessId { get; set; }

        protected abstract ProcessStartInfo GetProcessStartInfo(string arguments);

        protected InstallerExecutorBase(ILogHandler logHandler)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        public virtual async Task<InstallerExecutionResult> ExecuteAsync(string arguments)
        {
            try
            {
                var startInfo = GetProcessStartInfo(arguments);
                using (var process = new Process())
                {
                    process.StartInfo = startInfo;
                    // Redirection is set here on whatever start info the subclass built, so
                    // subclasses need not set it.
                    process.StartInfo.RedirectStandardInput = true;
                    process.StartInfo.RedirectStandardOutput = true;
                    process.StartInfo.RedirectStandardError = true;
                    process.EnableRaisingEvents = true;
                    process.ErrorDataReceived += (s, e) =>
                    {
                        WriteLog("[ExecuteAsync] ErrorDataReceived: " + e.Data);
                    };
                    if (!process.Start())
                        return new InstallerExecutionResult(startInfo.FileName + " " + startInfo.Arguments,
                            ExecutionStatus.Error,
                            process.ExitCode);

                    // Starts reading stderr asynchronously, so ErrorDataReceived fires line by
                    // line while the process runs.
                    process.BeginErrorReadLine();
                    ProcessId = process.Id;
                    // The hook receives the started process before the wait begins.
                    OnStartProcess(process);

                    // WaitForExitAsync fails for a process that has already exited, so the exit code
                    // is read once the wait ends, whichever way it ends.
                    var exitCode = await process.WaitForExitAsync().ContinueWith(t => process.ExitCode).ConfigureAwait(false);
                    // Stdout is read in one piece only after the exit and logged together with the
                    // command line and exit code.
                    WriteLog(
                        $"[{nameof(ExecuteAsync)}] {startInfo.FileName} {startInfo.Arguments}\n{nameof(exitCode)}: {exitCode}\n{process.StandardOutput.ReadToEnd()}");

                    ProcessId = -1;

                    // The status comes from IsSucceed, but the stored code is the raw exit code;
                    // for example, DirectX exit code 5 gives Success with ExitCode 5.
                    return new InstallerExecutionResult(startInfo.FileName + " " + startInfo.Arguments,
                        IsSucceed(exitCode) ? ExecutionStatus.Success : ExecutionStatus.Error, process.ExitCode);
                }
            }
            catch (Exception ex)
            {
                ProcessId = -1;
                WriteLog(ex, nameof(ExecuteAsync));
            }

            return new InstallerExecutionResult(null, ExecutionStatus.Error, default);
        }

        public virtual Task ExitAsync()
        {
            // Errors from the WMI query or the kill are logged and swallowed, so the returned task
            // is always completed.
            try
            {
                if (ProcessId > 0)
                    KillProcessAll(ProcessId);
            }
            catch (Exception e)
            {
                WriteLog(e, nameof(ExitAsync));
            }

            return Task.CompletedTask;
        }

        protected virtual void OnStartProcess(Process process)
        {
        }

        protected virtual bool IsSucceed(int exitCode)
        {
            // By default only exit code 0 means success.
            return exitCode == default;
        }

        protected void WriteLog(string message)
        {
            _logHandler.WriteLog("[" + GetType().Name + "]" + message);
        }

        protected void WriteLog(Exception exception, string message)
        {
            _logHandler.WriteException(exception, "[" + GetType().Name + "]" + message);
        }

        private void KillProcessAll(int pid)
        {
            if (pid == default)
                return;

            // Finds direct children through WMI and recurses depth first, so descendants are
            // killed before their parents.
            var childIds = WmiQueryHelper.GetValues<int>($"Win32_Process Where ParentProcessID={pid}", "ProcessID");
            foreach (var childId in childIds)
                KillProcessAll(childId);

            try
            {
                var process = Process.GetProcessById(pid);
                process.Kill();
            }
            catch (ArgumentException)
            {
                // Process already exited.
            }
        }
    }
}
