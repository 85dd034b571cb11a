/*
 * Finds processes through the managed Process API: top-level window handles by a title substring,
 * and child processes by parent id using a WMI query.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Formula.Core.Helpers
{
    public static class ProcessHelper
    {
        /// <summary>
        /// 캡션 이름을 가진 프로세서의 윈도우 핸들 배열을 반환(얻을때 PInvoke를 사용하지 않는다.)
        /// </summary>
        /// <param name="caption">캡션 문자열</param>
        /// <returns>핸들 배열</returns>
        public static IntPtr[] GetWindowsWithCaption(string caption)
        {
            // Matching is an ordinal, case-sensitive substring test on the main window title; a
            // process whose title is null is skipped through the ?? false.
            return Process.GetProcesses()
                .Where(x => x.MainWindowTitle?.Contains(caption) ?? false)
                .Select(x => x.MainWindowHandle)
                .ToArray();
        }

        public static IList<Process> GetChildProcesses(int pid)
        {
            // The category text carries the WHERE clause, so the query becomes SELECT ProcessID
            // FROM Win32_Process Where ParentProcessID=pid; the ids are fetched lazily as the loop
            // runs.
            var processIds = WmiQueryHelper.GetValues<int>($"Win32_Process Where ParentProcessID={pid}", "ProcessID");

            var processes = new List<Process>();
            foreach (var processId in processIds)
            {
                // GetProcessById throws ArgumentException when the child has already exited since
                // the query, and such ids are skipped.
                try
                {
                    var process = Process.GetProcessById(processId);
                    processes.Add(process);
                }
                catch (ArgumentException)
                {
                }
            }

            return processes;
        }
    }
}
