namespace Formula.Data.Launcher
{
    /// <summary>
    /// 퍼플 (온) 운영 점검
    /// </summary>
    public class PurpleConfigInfo : AppMaintenanceConfigBase
    {
        /// <summary>
        /// Kept as raw text; nothing here parses or compares it as a version.
        /// </summary>
        public string AppConfigVersion { get; set; }
    }
}
