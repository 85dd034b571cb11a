/*
 * Refreshes an unread-message badge on a home menu item and runs a timer for that item, whose
 * ticks arrive through OccurredTimer.
 */
using System;
using System.Threading.Tasks;
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public interface ICustomerChatBotService
    {
        Task UpdateUnreadMessageBadgeAsync(PurpleHomeMenuItem homeMenuItem);

        event EventHandler OccurredTimer;

        void StartTimer(PurpleHomeMenuItem homeMenuItem);

        void StopTimer();
    }
}
