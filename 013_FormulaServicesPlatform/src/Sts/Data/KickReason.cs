namespace Formula.Services.Platform.Sts.Data
{
    /// <summary>
    /// 연결 종료 코드
    /// </summary>
    public enum KickReason
    {
        /// <summary>
        /// Why the server closed the connection.
        /// </summary>
        None = 0,

        /// <summary>
        /// 유저를 이용정지 시킨다. 
        /// 게임 서버 컨텐츠 정책에 의한 기본 이용 정지 처리. 
        /// 각 게임 컨텐츠 정책 강화에 따른 추가 정지, 해제 처리. 
        /// 시스템 오류 등
        /// </summary>
        Banned = 1,

        /// <summary>
        /// 유저가 다른 pc 혹은 디바이스에서 로그인 한 경우
        /// </summary>
        DoubleLogin = 2,

        /// <summary>
        /// 유저의 인증 정보가 변경된 경우
        /// </summary>
        ChangeCredential = 3
    }
}
