/*
 * Event data carrying one NotifyPlayEnded record; the constructor rejects null, so PlayEndedInfo
 * is never null once built.
 */
using System;
using Formula.Services.Platform.Data;
namespace Formula.Services.Platform.Sts
{
    public class NotifyPlayEndedEventArgs : EventArgs
    {
        public NotifyPlayEndedEventArgs(NotifyPlayEnded playEndedInfo)
        {
            PlayEndedInfo = playEndedInfo ?? throw new ArgumentNullException("playEndedInfo");
        }
        public NotifyPlayEnded PlayEndedInfo { get; }
    }
}
