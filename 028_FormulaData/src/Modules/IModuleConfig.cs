namespace Formula.Data.Modules
{
    /// <summary>
    /// Read-only settings for one installed game module; implementers supply values, since the
    /// interface exposes getters only.
    /// </summary>
    public interface IModuleConfig
    {
        /// <summary>
        ///  <see cref="ModulePods"/>
        /// </summary>
        ModulePods ModulePod { get; }
        string GameId { get; }
        string InstallFolder { get; }
        bool AutoRun { get; }
        string UpdateServerAddress { get; }
        string ExeFilePath { get; }
        /// <summary>
        /// Presence 'id' of the module retrieved from Presence RECORD
        /// </summary>
        string PresenceId { get; }
    }
}
