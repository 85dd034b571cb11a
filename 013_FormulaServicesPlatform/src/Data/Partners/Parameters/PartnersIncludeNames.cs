namespace Formula.Services.Platform.Data.Partners.Parameters
{
    /// <summary>
    /// Include 이름 입니다.
    /// </summary>
    public class PartnersIncludeNames
    {
        /// <summary>
        /// 사용자 인증 이름 입니다.
        /// </summary>
        public const string UserAuthorizations = "_user_authorizations";

        /// <summary>
        /// 빌드 목록 이름 입니다.
        /// </summary>
        public const string Builds = "_builds";

        /// <summary>
        /// PurpleWorks 리소스 이름 입니다.
        /// </summary>
        public const string PurpleWorkResource = "_pw_resource";
    }
}
