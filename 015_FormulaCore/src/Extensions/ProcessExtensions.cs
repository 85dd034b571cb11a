using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Formula.Core.Extensions
{
    /// <summary>
    /// Extension class for <see cref="System.Diagnostics.Process"/>
    /// </summary>
    public static class ProcessExtensions
    {
        /// <summary>
        /// The task fails for null or already exited processes rather than throwing.
        /// </summary>
        public static Task<int> WaitForExitAsync(this Process process, CancellationToken cancellationToken = default)
        {
            try
            {
                if (process == null)
                {
                    return Task.FromException<int>(new ArgumentNullException(nameof(process)));
                }

                if (process.HasExited)
                {
                    return Task.FromException<int>(new InvalidOperationException("process is exited"));
                }

                var tcs = new TaskCompletionSource<int>();
                // Set before subscribing so that Exited is raised.
                process.EnableRaisingEvents = true;

                process.Exited += (sender, args) =>
                {
                    try
                    {
                        // ExitCode is read in the handler; a failure there faults the task.
                        int exitCode = process.ExitCode;
                        tcs.TrySetResult(exitCode);
                    }
                    catch (Exception e)
                    {
                        // 예외
                        tcs.TrySetException(e);
                    }
                };

                // A process that ends before the handler is attached raises no Exited.
                if (process.HasExited)
                {
                    tcs.TrySetResult(process.ExitCode);
                }

                // default(CancellationToken) is never cancelled, so registration is skipped; the
                // registration is never disposed.
                if (cancellationToken != default)
                {
                    cancellationToken.Register(() => tcs.TrySetCanceled());
                }

                return tcs.Task;
            }
            catch (Exception e)
            {
                return Task.FromException<int>(e);
            }
        }
    }
}
