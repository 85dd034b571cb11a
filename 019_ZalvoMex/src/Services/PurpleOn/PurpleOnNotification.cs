/*
 * One remote-play notice: its type, account type, title, message, description, game id, and link
 * text and URL.
 */
using Formula.Domain;

namespace ZalvoMex.Services.PurpleOn
{
    public class PurpleOnNotification
    {
        private PurpleOnNotificationType _type;
        private AccountType _accountType;
        private string _title;
        private string _message;
        private string _description;
        private string _gameId;
        private string _linkText;
        private string _linkUrl;
    }
}
