/*
 * Exposes the current NotificationSetting, changes alarm position, switches notification on or
 * off, and resets; it is disposable.
 */
using System;
using Formula.Domain;
using ZalvoMex.Models;

namespace ZalvoMex.Services
{
    public interface INotificationService : IDisposable
    {
        NotificationSetting Setting { get; }

        void ChangePosition(AlarmPosition position);

        void EnableNotification(bool isEnable);

        void Reset();
    }
}
