namespace Formula.Services.Platform.Sts
{
    /// <summary>
    /// Follows HTTP-style codes, but everything that is not OK is reported as 400.
    /// </summary>
    public enum StsStatusCode
    {
        None = 0,

        /// <summary>
        /// 정상적으로 처리되었다.
        /// </summary>
        OK = 200,

        /// <summary>
        /// 서버 오류가 발생하였다.
        /// 잠시 후 다시 시도 한다.
        /// 자주 발생하거나 지속적으로 발생하면 운영자에게 알림
        /// </summary>
        Error = 400
    }
}
