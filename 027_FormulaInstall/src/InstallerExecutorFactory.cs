/*
 * Chooses an executor for an install or an uninstall. For an install, the file must exist. A
 * setup.iss beside it selects the silent InstallShield executor; otherwise the extension decides
 * between running the .exe directly and using msiexec for an .msi. For an uninstall, the string is
 * tested for the MsiExec prefix first and then for the InstallShield folder name. Any case that
 * does not match throws InstallerException with InstallerNotSupport.
 */
using System;
using System.IO;
using Formula.Install.Exceptions;
using Formula.Install.Executor;
using Formula.Services.Log.Handlers;

namespace Formula.Install
{
    public class InstallerExecutorFactory : IInstallerExecutorFactory
    {
        private readonly ILogHandler _logHandler;

        public InstallerExecutorFactory(ILogHandler logHandler)
        {
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        public IInstallerExecutor Create(string installerFilePath, string installDirectory)
        {
            // This check comes before the type lookup, so a missing file throws InstallerNotFound
            // rather than InstallerNotSupport.
            if (!File.Exists(installerFilePath))
                throw new InstallerException(InstallerErrorCode.InstallerNotFound,
                    "Installer not found. installerFilePath: " + installerFilePath);

            var installerType = GetInstallerType(installerFilePath);
            switch (installerType)
            {
                case InstallerType.InstallShieldSilent:
                    // Building this executor already rewrites setup.iss with the install
                    // directory, so this call changes a file on disk.
                    return new InstallShieldSilentExecutor(installerFilePath, installDirectory, _logHandler);
                case InstallerType.InstallShieldNormalOrNSIS:
                    // installDirectory is not used on this path or on the MSI path.
                    return new NsisInstallerExecutor(installerFilePath, _logHandler);
                case InstallerType.MSI:
                    return new MsiInstallerExecutor(installerFilePath, _logHandler);
            }

            throw new InstallerException(InstallerErrorCode.InstallerNotSupport,
                "Installer not support. installerFilePath: " + installerFilePath);
        }

        public IUninstallerExecutor Create(string uninstallString)
        {
            var installerType = GetUninstallerType(uninstallString);
            switch (installerType)
            {
                // On the uninstall side, InstallShieldSilent stands for the InstallShield
                // uninstaller.
                case InstallerType.InstallShieldSilent:
                    return new InstallShieldUninstallerExecutor(uninstallString, _logHandler);
                case InstallerType.MSI:
                    return new MsiUninstallerExecutor(uninstallString, _logHandler);
            }

            throw new InstallerException(InstallerErrorCode.InstallerNotSupport,
                "Installer not support. uninstallString: " + uninstallString);
        }

        private InstallerType GetInstallerType(string installerFilePath)
        {
            if (string.IsNullOrEmpty(installerFilePath))
                return InstallerType.None;

            var issFilePath = InstallShieldSilentExecutor.GetIssFilePath(installerFilePath);
            // This test comes before the extension check, so an .exe with a setup.iss beside it
            // runs silently instead of as a plain .exe.
            if (File.Exists(issFilePath))
                return InstallerType.InstallShieldSilent;

            // The extension is lower-cased, so "Setup.EXE" matches ".exe". Any other extension
            // gives None, and Create then throws.
            var extension = Path.GetExtension(installerFilePath).ToLower();
            switch (extension)
            {
                case ".exe":
                    return InstallerType.InstallShieldNormalOrNSIS;
                case ".msi":
                    return InstallerType.MSI;
                default:
                    return InstallerType.None;
            }
        }

        private InstallerType GetUninstallerType(string uninstallString)
        {
            if (string.IsNullOrEmpty(uninstallString))
                return InstallerType.None;

            // MSI is tested first, so a string that starts with MsiExec.exe is treated as MSI even
            // if it also names the InstallShield folder.
            if (MsiUninstallerExecutor.IsSupport(uninstallString))
                return InstallerType.MSI;

            if (InstallShieldUninstallerExecutor.IsSupport(uninstallString))
                return InstallerType.InstallShieldSilent;

            return InstallerType.None;
        }
    }
}
