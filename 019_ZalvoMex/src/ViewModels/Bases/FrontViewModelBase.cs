using System.Threading.Tasks;
using Formula.View.Core;

namespace ZalvoMex.ViewModels.Bases
{
    /// <summary>
    /// Base class for front views; each subclass decides whether it needs to be shown.
    /// </summary>
    public abstract class FrontViewModelBase : NGPViewModelBase, IFrontViewModel
    {
        /// <summary>
        /// Completed to release whoever is waiting for this view to finish showing.
        /// </summary>
        private TaskCompletionSource<bool> _taskCompletionSource;
        /// <summary>
        /// Guards against showing the view twice at once.
        /// </summary>
        private bool _isShowing;

        public abstract Task<bool> CheckIfNeedShowAsync();
    }
}
