/*
 * Reply type letters, which match the (R|r) group in the transaction id patterns.
 */
namespace Formula.Services.Platform.Sts.Data
{
    public static class StsReplyType
    {
        /// <summary>
        /// 싱글 리플라이
        /// </summary>
        public const string Single = "R";

        public const string Multiple = "r";
    }
}
