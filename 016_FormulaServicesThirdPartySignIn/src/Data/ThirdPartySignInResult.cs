using Formula.Core.Browsers;

namespace Formula.Services.ThirdPartySignIn.Data
{
    public class ThirdPartySignInResult
    {
        public ThirdPartySignInResult(string authToken)
        {
            IsSuccess = true;
            AuthToken = authToken;
        }

        public ThirdPartySignInResult(int errorCode, string errorMsg)
        {
            ErrorCode = errorCode;
            ErrorMsg = errorMsg;
        }

        public bool IsSuccess { get; }
        public string AuthToken { get; }
        public int ErrorCode { get; }
        public string ErrorMsg { get; }
        public ExternalBrowserKind SelectedBrowser { get; set; }
    }
}
