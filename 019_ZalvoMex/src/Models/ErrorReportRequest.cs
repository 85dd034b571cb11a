/*
 * The user key, contact details and content text sent in an error report.
 */
namespace ZalvoMex.Models
{
    public class ErrorReportRequest
    {
        private string _errorUserKey;
        private string _contactEmail;
        private string _contactEmailForDelete;
        private string _contactName;
        private string _contactNickname;
        private string _contactLocale;
        private string _content;
    }
}
