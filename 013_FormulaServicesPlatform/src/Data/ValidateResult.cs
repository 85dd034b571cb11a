using Formula.Services.Platform.Data.Login;

namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Outcome of a CliGate sign-in: the status, how to show a failure, the error and the login.
    /// </summary>
    public class ValidateResult
    {
        public ValidateResultStatus ValidateResultStatus { get; set; }

        public ValidateMessageType ValidateMessageType { get; set; }

        public IErrorResult ErrorResult { get; set; }

        public LoginResult LoginResult { get; set; }
    }
}
