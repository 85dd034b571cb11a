namespace Formula.Data.Modules
{
    /// <summary>
    /// One module entry of ModuleConfig.json.
    /// </summary>
    public class ModuleConfig : IModuleConfig
    {
        public ModulePods ModulePod { get; set; }
        public string GameId { get; set; }
        public string InstallFolder { get; set; }
        public bool AutoRun { get; set; }
        public string UpdateServerAddress { get; set; }
        public string ExeFilePath { get; set; }
        public string PresenceId { get; set; }
    }
}
