/*
 * Outcome of an agent action. The enum constructor derives Success from the code:
 * ActionResultCode.Success gives true with its numeric value, and any other code gives false.
 */
namespace Formula.Agents.Models
{
    public class ActionResult
    {
        public ActionResult(bool success, int code, string errorMessage = null)
        {
            Success = success;
            Code = code;
            ErrorMessage = errorMessage;
        }

        public ActionResult(ActionResultCode code, string message = null) : this(code == ActionResultCode.Success, (int)code, message)
        {
        }

        public bool Success { get; }

        public int Code { get; }

        public string ErrorMessage { get; }

        public override string ToString()
        {
            // A successful result prints only the flag; the code and message appear only on
            // failure.
            return Success ? $"Success: {Success}" : $"Success: {Success}, Code: {Code}, ErrorMessage: {ErrorMessage}";
        }
    }
}
