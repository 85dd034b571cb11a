using System.Threading.Tasks;
using Formula.States.Data;

namespace Formula.States.Channels
{
    /// <summary>
    /// Callbacks a channel raises during a job's life and around changes to its job collection.
    /// </summary>
    public interface IStateJobChannelHandler
    {
        /// <summary>
        /// Whether the handler takes the job of this context; the channel skips the job actions
        /// otherwise.
        /// </summary>
        bool IsSupported(StateJobActionContext context);
        Task OnPendingAsync(StateJobActionContext context);
        Task OnUpdatingAsync(StateJobActionContext context);
        Task OnErrorAsync(StateJobActionContext context);
        Task OnPauseAsync(StateJobActionContext context);

        void OnCollectionChanged(StateJobCollectionEventArgs e);
        /// <summary>
        /// Raised before the collection changes, and OnCollectionChanged after.
        /// </summary>
        void OnCollectionChanging(StateJobCollectionEventArgs e);
    }
}
