namespace Formula.Services.Platform.Data
{
    #region Using Directives
    using Formula.Services.Platform.Converters;
    using Formula.Data.Game;
    using Formula.Data.GameServices;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    #endregion
    
    public class AppConfigPurpleDataResult
    {
        #region Properties

        [JsonProperty("purple_enable")]
        public PurpleGameEnableStatus PurpleEnable { get; set; } = PurpleGameEnableStatus.Enable;

        #region For Client Side
       
        /// <summary>
        /// Both binary game lists pass through CsvToGamePodConverter and stay null when their key
        /// is absent, since they have no initializer.
        /// </summary>
        [JsonConverter(typeof(CsvToGamePodConverter))]
        [JsonProperty("lanledor_binary_x86_game")]
        public IEnumerable<LegacyGamePod> LanleDorBinaryx86Game { get; set; }
        
        [JsonConverter(typeof(CsvToGamePodConverter))]
        [JsonProperty("lanledor_binary_x64_game")]
        public IEnumerable<LegacyGamePod> LanleDorBinaryx64Game { get; set; }
        
        [JsonProperty("lanledor_enable")]
        public PurpleGameEnableStatus LanleDorEnable { get; set; } = PurpleGameEnableStatus.Enable;
        
        [JsonProperty("required_update_version")]
        public string RequiredUpdateVersion { get; set; } = "0.0.0.0";

        /// <summary>
        /// Defaults to 100 when the key is absent; no range check is made here, so any integer
        /// passes through.
        /// </summary>
        [JsonProperty("lanledor_random_percent")]
        public int LanleDorRandomPercent { get; set; } = 100;
        #endregion
        #endregion
    }
}
