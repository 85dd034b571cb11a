namespace Formula.Services.Platform.Data.Partners.Resources
{
    /// <summary>
    /// 게임 인증 방식 타입의 문자열 모음
    /// </summary>
    public static class GameAuthTokenTypeNames
    {
        /// <summary>
        /// 기존 인증 방식
        /// </summary>
        public const string LegacyOnly = "legacy_only";

        /// <summary>
        /// OAuth 인증 방식
        /// </summary>
        public const string ModernOnly = "modern_only";

        /// <summary>
        /// 기존 인증 방식과 OAuth 인증 방식 모두 지원
        /// </summary>
        public const string DualSupport = "dual_support";
    }
}
