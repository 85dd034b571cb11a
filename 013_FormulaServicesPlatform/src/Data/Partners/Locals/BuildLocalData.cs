namespace Formula.Services.Platform.Data.Partners.Locals
{
    using Newtonsoft.Json;

    /// <summary>
    /// 빌드 로컬 데이타 입니다.
    /// </summary>
    public class BuildLocalData
    {
        /// <summary>
        /// 국가 ID 목록 입니다.
        /// </summary>
        [JsonProperty("country")]
        public string[] Countries { get; set; }

        /// <summary>
        /// 빌드 권한 목록 입니다.
        /// </summary>
        [JsonProperty("accessRoles")]
        public string[] AccessRoles { get; set; }
    }
}
