/*
 * Receiver flags of a push payload; StompClientHandler raises MessageReceived only when Selected
 * here is true.
 */
namespace Formula.Services.Lime.Data
{
    public class ReceiverInfo
    {
        public string GroupUserId { get; set; }

        public string GameUserId { get; set; }

        public bool Selected { get; set; }

        public bool Blocked { get; set; }
        public bool PushStatus { get; set; }

        public bool TimerLanleDorStatus { get; set; }

        public bool TimerTtsStatus { get; set; }
    }
}
