namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// CliGate 에러 응답
    /// </summary>
    public class CliGateErrorResult : ErrorResultBase
    {
        /// <summary>
        /// Tags every error from this source with a fixed ErrorType so logs can tell sources apart.
        /// </summary>
        public CliGateErrorResult()
        {
            ErrorType = "CliGate";
        }
    }
}
