namespace Formula.Services.ThirdPartySignIn.Data
{
    public class ThirdPartyTicketIdResult
    {
        public ThirdPartyTicketIdResult(string ticketId)
        {
            IsSuccess = true;
            TicketId = ticketId;
        }

        public ThirdPartyTicketIdResult(int errorCode, string errorMsg)
        {
            ErrorCode = errorCode;
            ErrorMsg = errorMsg;
        }

        public bool IsSuccess { get; }
        public string TicketId { get; }
        public int ErrorCode { get; }
        public string ErrorMsg { get; }
    }
}
