namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 셀프 업데이트 타입
    /// </summary>
    public enum SelfUpdateType
    {
        /// <summary>
        /// 없음
        /// </summary>
        None,

        /// <summary>
        /// 퍼플 전체 설치 (기존 프로그램 삭제 후 메인 런처로 재실행)
        /// </summary>
        Major,

        /// <summary>
        /// 업그레이드 (기존 프로그램에서 UPDATER 로 업데이트 처리)
        /// </summary>
        Minor
    }
}
