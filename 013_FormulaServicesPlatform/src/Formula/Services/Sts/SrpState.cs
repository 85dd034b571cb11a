namespace Formula.Services.Sts
{
    public enum SrpState
    {
        /// <summary>
        /// Members follow the order of the sign-in steps, so a later step has a larger value.
        /// </summary>
        None,        // Inactive
        Connect,     // TCP 연결 완료
        LoginStart,  // 로그인 시작
        TokenKeyData,// 토큰키 데이터 전송
        KeyData,     // 키 데이터 전송
        LoginFinish, // 로그 인 완료
        Completed,   // 로그인 검증 완료
    }
}
