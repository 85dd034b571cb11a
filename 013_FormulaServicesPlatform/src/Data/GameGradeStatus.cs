namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// 게임기간권 사용 상태 구분 값
    /// </summary>
    public enum GameGradeStatus
    {
        /// <summary>
        /// status 누락
        /// </summary>
        GameAccountNotExists = -1,

        /// <summary>
        /// 게임기간권 사용중
        /// </summary>
        GameAccountExists = 0,

        /// <summary>
        /// 게임기간권 사용 예정
        /// </summary>
        Reserved = 1,

        /// <summary>
        /// 게임기간권 진행중
        /// </summary>
        InUse = 2,

        /// <summary>
        /// 게임기간권 만료
        /// </summary>
        Expired = 3,

        /// <summary>
        /// 게임기간권 일시정지
        /// </summary>
        Paused = 4
    }
}
