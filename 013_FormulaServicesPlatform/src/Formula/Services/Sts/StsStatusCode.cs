namespace Formula.Services.Sts
{
    public enum StsStatusCode
    {
        /// <summary>
        /// 상태 코드를 받지 못한 경우(Push 메세지에서는 무조건 None이어야 함)
        /// </summary>
        None,

        /// <summary>
        /// 성공
        /// </summary>
        OK = 200,

        /// <summary>
        /// 클라이언트 요청문제 -> 요청 형식을 다시 확인해야 함.
        /// </summary>
        Error = 400,
    }
}
