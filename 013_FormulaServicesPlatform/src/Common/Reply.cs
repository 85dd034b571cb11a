namespace Formula.Services.Platform.Common
{
    /// <summary>
    /// API Reply 모델
    /// </summary>
    public class Reply
    {
        /// <summary>
        /// Success, Fail 시 Message Body
        /// </summary>
        public IMessageBody Data { get; set; }

        /// <summary>
        /// API 오류.
        /// </summary>
        public Error Error { get; set; }

        /// <summary>
        /// API을 Success와 Fail 구분.
        /// </summary>
        public bool IsSucceed { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Data and Error are printed through their own ToString.
            return $"[Reply: IsSucceed={IsSucceed}, Data={Data}, Error={Error}]";
        }
    }
}
