namespace Formula.Services.Platform.Data.Partners.Parameters
{
    /// <summary>
    /// 파트너 센터 KeyTemplates 설정 이름 입니다.
    /// </summary>
    public class PartnersKeySetNames
    {
        /// <summary>
        /// 앱그룹 Operator 정보 이름 입니다.
        /// </summary>
        public const string GameOperator = "lcGame";

        /// <summary>
        /// 앱그룹 Developer 정보 이름 입니다.
        /// </summary>
        public const string GameDeveloper = "lcGameDev";

        /// <summary>
        /// Operator 메뉴 정보 이름 입니다.
        /// </summary>
        public const string GameMenuOperator = "lcGameMenu";

        /// <summary>
        /// Developer 메뉴 정보 이름 입니다.
        /// </summary>
        public const string GameMenuDeveloper = "lcGameMenuDev";
        
        /// <summary>
        /// Developer 정보 이름 입니다.
        /// </summary>
        public const string GameCustomDeveloper = "lcGameCustomDev";
       
        /// <summary>
        /// Operator 마케팅 정보 이름 입니다.
        /// </summary>
        public const string GameMarketingOperator = "lcMarketingDev";


        /// <summary>
        /// 빌드 Operator 정보 이름 입니다.
        /// </summary>
        public const string GameBuildOperator = "lcGameBuild";


        /// <summary>
        /// 빌드 Developer 정보 이름 입니다.
        /// </summary>
        public const string GameBuildDeveloper = "lcGameBuildDev";


        /// <summary>
        /// 빌드 상태 정보 이름 입니다.
        /// </summary>
        public const string GameBuildStateOperator = "lcBuildState";


        /// <summary>
        /// 빌드 Developer Custom 정보 이름 입니다.
        /// </summary>
        public const string GameBuildCustomDeveloper = "lcCustomDev";
    }
}
