namespace Formula.Core.Types
{
    /// <summary>
    /// Windows Installer exit codes that count as a finished install.
    /// </summary>
    public enum MsiExitCode
    {
        Success = 0,
        SuccessOrRestartedByOtherProcess = 1641,
        SuccessOrRestartIsRequired = 3010,
    }
}
