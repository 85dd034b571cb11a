namespace Formula.Services.Platform.Data.Partners.KeyTemplates
{
    using Newtonsoft.Json;

    /// <summary>
    /// L10N 이름 입니다.
    /// </summary>
    public class L10NItemTemplate
    {
        /// <summary>
        /// KEY 값 입니다.
        /// </summary>
        [JsonProperty("key")]
        public string Key { get; set; }
        
        /// <summary>
        /// 이름 입니다.
        /// </summary>
        [JsonProperty("title")]
        public string Title { get; set; }
    }
}
