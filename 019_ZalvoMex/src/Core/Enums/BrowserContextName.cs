namespace ZalvoMex.Core.Enums
{
    /// <summary>
    /// static readonly rather than const, so callers read the values at run time instead of
    /// compiling them in.
    /// </summary>
    public static class BrowserContextName
    {
        /// <summary>
        /// 메인 페이지 이름
        /// </summary>
        public static readonly string Home = "Home";

        /// <summary>
        /// 팝업 페이지 이름
        /// </summary>
        public static readonly string Popup = "Popup";
    }
}
