namespace Formula.Core.Types
{
    /// <summary>
    /// Which part of a launcher script runs: the steps made on install or those made on uninstall.
    /// </summary>
    public enum ScriptExecutionType
    {
        Install,
        Uninstall,
    }
}
