/*
 * Builds netsh "advfirewall firewall" argument strings and runs netsh.exe without a window to add
 * or delete a firewall rule, named by the caller, that allows inbound traffic for one program on
 * the public, private and domain profiles. AddRule checks its inputs and that the program file
 * exists before building its command. Both public methods fill the shared template, strip quotes
 * from the rule name and hand the finished arguments to AuthorizeProgram, which blocks until netsh
 * exits.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using Formula.Core.Exceptions;

namespace Formula.Core.Helpers
{
    public static class FirewallHelper
    {
        private const string AddKey = "add";
        private const string DeleteKey = "delete";
        private const string AdditionalOptions = "dir=in action=allow program=\"{0}\" enable=yes";
        /// <summary>
        /// Slot {0} takes "add" or "delete", {1} the quote-stripped rule name, and {2} the inbound
        /// allow options for add or an empty string for delete; the delete form therefore ends in a
        /// space, which the callers' Trim removes.
        /// </summary>
        private const string AuthorizeFormat = "advfirewall firewall {0} rule name=\"{1}\" profile=public,private,domain {2}";

        /// <summary>
        /// 대상 경로($target)에 위치한 프로그램을의 방화벽 규칙을 추가한다.
        /// </summary>
        /// <param name="name">추가하는 대상의 이름</param>
        /// <param name="path">추가하는 대상의 경로</param>
        /// <exception cref="FileNotFoundException"></exception>
        public static void AddRule(string name, string path)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentNullException(nameof(name));
            }

            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentNullException(nameof(path));
            }

            if (!File.Exists(path))
            {
                throw new FileNotFoundException(nameof(path));
            }

            var additionalOptions = string.Format(
                AdditionalOptions,
                path);

            // Example: name My"App and path C:\A\b.exe give: advfirewall firewall add rule
            // name="MyApp" profile=public,private,domain dir=in action=allow program="C:\A\b.exe"
            // enable=yes.
            var command = string.Format(
                AuthorizeFormat,
                AddKey,
                RemoveQuotes(name),
                additionalOptions)
                .Trim();

            AuthorizeProgram(command);
        }

        /// <summary>
        /// 대상이 되는 프로그램의 방화벽을 해제한다.
        /// </summary>
        /// <param name="name">대상의 프로그램 이름</param>
        public static void DeleteRule(string name)
        {
            // Unlike AddRule, the name is not checked here; a null name stays null through
            // RemoveQuotes and string.Format writes it as an empty string.
            var command = string.Format(
                AuthorizeFormat,
                DeleteKey,
                RemoveQuotes(name),
                string.Empty)
                .Trim();

            AuthorizeProgram(command);
        }

        /// <summary>
        /// 규칙 이름이 인수의 따옴표를 벗어나지 않도록 따옴표를 제거한다.
        /// </summary>
        /// <param name="value">규칙 이름</param>
        /// <returns>따옴표가 제거된 이름</returns>
        private static string RemoveQuotes(string value)
        {
            // Removing every double quote keeps the name from closing the name="..." argument
            // early and adding further netsh parameters; null stays null.
            return value?.Replace("\"", string.Empty);
        }

        /// <summary>
        /// netsh 명령을 수행하여 권한을 부여한다.
        /// </summary>
        /// <param name="command">수행될 명령</param>
        private static void AuthorizeProgram(string command)
        {
            var psi = new ProcessStartInfo
                          {
                              CreateNoWindow = true,
                              FileName = "netsh.exe",
                              Arguments = command,
                              UseShellExecute = false,
                              RedirectStandardOutput = true,
                              RedirectStandardError = true
                          };

            using (var process = Process.Start(psi))
            {
                if (process == null)
                {
                    // Process.Start returns null when no new process was started, and that case
                    // becomes ProcessNotStartedException carrying the start info.
                    throw new ProcessNotStartedException(psi);
                }

                // Error output is drained asynchronously while standard output is read to the end
                // on this thread, so netsh cannot stall on a full pipe before WaitForExit; neither
                // stream's text nor the exit code is examined.
                process.BeginErrorReadLine();
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
            }
        }
    }
}
