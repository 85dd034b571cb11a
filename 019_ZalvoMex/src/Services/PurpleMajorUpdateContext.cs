/*
 * Adds an expanded flag, a self-update status and a mandatory flag to the progress state.
 */
using ZalvoMex.Services.SelfUpdate;

namespace ZalvoMex.Services
{
    public class PurpleMajorUpdateContext : ProgressContext
    {
        private bool _isProgressExpanded;
        private SelfUpdateStatus _selfUpdateStatus;
        private bool _isSelfUpdateMandatory;
    }
}
