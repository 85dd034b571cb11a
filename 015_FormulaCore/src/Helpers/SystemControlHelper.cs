/*
 * Opens the installed-apps page, using ms-settings:appsfeatures through the shell on Windows 10
 * 1703 or later and the Programs and Features control panel otherwise; every exception is
 * swallowed.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using Formula.Core.Types;

namespace Formula.Core.Helpers
{
    public static class SystemControlHelper
    {
        public static void OpenAppSetting()
        {
            try
            {
                var version = WindowsInfoHelper.GetCurrentWindowsVersion();

                // An unknown version is null, and a lifted comparison with null is false, so that
                // case takes the control panel branch.
                if (version >= WindowsVersion.Windows10_1703)
                {
                    Process.Start(
                        new ProcessStartInfo("ms-settings:appsfeatures") { UseShellExecute = true });
                }
                else
                {
                    Process.Start("control.exe", "appwiz.cpl");
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
