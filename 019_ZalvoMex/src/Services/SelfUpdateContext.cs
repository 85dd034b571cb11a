/*
 * Observable self-update state. Only the minor status is exposed, and it raises a change
 * notification when it changes. The class also holds flags for a latest-version notice, the major
 * status and a major update context.
 */
using ZalvoMex.Services.SelfUpdate;

using ReactiveUI;

namespace ZalvoMex.Services
{
    public class SelfUpdateContext : ReactiveObject
    {
        private bool _isLatestVersionAvailable;
        private bool _showLatestVersionNotification;
        private SelfUpdateStatus _minorSelfUpdateStatus;
        private SelfUpdateStatus _majorSelfUpdateStatus;
        private PurpleMajorUpdateContext _purpleMajorUpdateContext;

        public SelfUpdateStatus MinorSelfUpdateStatus
        {
            get => _minorSelfUpdateStatus;
            set => this.RaiseAndSetIfChanged(ref _minorSelfUpdateStatus, value);
        }
    }
}
