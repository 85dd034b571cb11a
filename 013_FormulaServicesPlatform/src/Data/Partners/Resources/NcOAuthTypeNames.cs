namespace Formula.Services.Platform.Data.Partners.Resources
{
    /// <summary>
    /// OAuth type strings sent to the server; they are compared as lowercase literals.
    /// </summary>
    public static class NcOAuthTypeNames
    {
        /// <summary>
        /// 라이브 타입
        /// </summary>
        public const string Store = "store";

        /// <summary>
        /// 테스트 타입
        /// </summary>
        public const string Publishing = "publishing";
    }
}
