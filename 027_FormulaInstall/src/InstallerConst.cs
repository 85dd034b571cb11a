/*
 * Holds the error codes reported through InstallerException and the installer kinds the factory
 * uses to pick an executor.
 */
namespace Formula.Install
{
    public enum InstallerErrorCode
    {
        Succeed = 0,
        InstallerNotFound = 101,
        InstallerNotSupport = 102,
        UnknownError = 999
    }

    public enum InstallerType
    {
        None = 0,
        InstallShieldSilent,
        InstallShieldNormalOrNSIS,
        MSI
    }
}
