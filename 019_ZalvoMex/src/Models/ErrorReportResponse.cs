/*
 * A response that holds one flag saying whether the report was sent.
 */
namespace ZalvoMex.Models
{
    public class ErrorReportResponse
    {
        private bool _isSent;
    }
}
