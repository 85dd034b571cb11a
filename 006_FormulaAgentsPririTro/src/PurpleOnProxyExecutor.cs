/*
 * Launches the proxy executable named by the start info's Path, passing the arguments built by
 * ToArguments. Only a null info throws. An unsupported PurpleOn returns false without launching
 * anything, and any exception from Process.Start is caught and reported as false.
 */
using Formula.Agents.PririTro.Models;
using System;
using System.Diagnostics;
using System.IO;

namespace Formula.Agents.PririTro
{
    public class PurpleOnProxyExecutor : IPurpleOnProxyExecutor
    {
        public bool Execute(PurpleOnProxyStartInfo info, bool isSupportPurpleOn)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            if (!isSupportPurpleOn)
            {
                return false;
            }

            var arguments = info.ToArguments();

            // With UseShellExecute set, WorkingDirectory is where the shell looks for the file
            // name split off from Path.
            var purpleOnProcessStartInfo = new ProcessStartInfo
            {
                FileName = Path.GetFileName(info.Path),
                Arguments = arguments,
                WorkingDirectory = Path.GetDirectoryName(info.Path),
                UseShellExecute = true
            };

            try
            {
                Process.Start(purpleOnProcessStartInfo);
            }
            catch (Exception)
            {
                return false;
            }

            return true;
        }
    }
}
