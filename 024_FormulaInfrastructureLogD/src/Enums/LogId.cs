namespace Formula.Infrastructure.LogD.Enums
{
    /// <summary>
    /// Event IDs sent to the log server; ButtonClicked is sent for every EntityButtonType click,
    /// and 4111 to 4115 track the build file download. The values are fixed by what the server
    /// expects.
    /// </summary>
    public enum LogId
    {
        ButtonClicked = 4001, // 인터페이스명.버튼id
        PPL_CDN_Start = 4111, //빌드수급 파일다운로드_시작
        PPL_CDN_Error = 4112, //빌드수급 파일다운로드_오류
        PPL_CDN_Complete = 4113, //빌드수급 파일다운로드_완료
        PPL_CDN_Speed = 4114, //빌드수급 파일다운로드_속도
        PPL_CDN_Cancel = 4115, //빌드수급 파일다운로드_취소
    }
}
