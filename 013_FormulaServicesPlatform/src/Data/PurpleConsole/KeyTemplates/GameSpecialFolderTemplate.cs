namespace Formula.Services.Platform.Data.PurpleConsole.KeyTemplates
{
    using Formula.Data;
    using Newtonsoft.Json;

    /// <summary>
    /// Game special folder template
    /// </summary>
    public class GameSpecialFolderTemplate
    {
        /// <summary>
        /// SpecialFolder
        /// </summary>
        [JsonProperty("specialFolder")]
        public string SpecialFolder { get; set; }

        /// <summary>
        /// appendPath
        /// </summary>
        [JsonProperty("appendPath")]
        public string AppendPath { get; set; }
    }
}
