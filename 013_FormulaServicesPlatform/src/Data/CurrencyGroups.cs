namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// NCSNCoin and NCWNCoin share the value 4, so parsing 4 back always yields one name, and a
    /// switch cannot tell the two apart.
    /// </summary>
    public enum CurrencyGroups
    {
        /// <summary>
        /// 엔코인
        /// </summary>
        NCSNCoin = 4,

        /// <summary>
        /// 엔코인
        /// </summary>
        NCWNCoin = 4,

        /// <summary>
        /// 포인트
        /// </summary>
        NCSNPoint = 13,

        /// <summary>
        /// 엔코인
        /// </summary>
        NCJNCoin = 30,

        /// <summary>
        /// 엔코인
        /// </summary>
        NCTNCoin = 42,
    }
}
