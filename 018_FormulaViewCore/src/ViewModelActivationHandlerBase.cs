using ReactiveUI;
using System.Threading.Tasks;

namespace Formula.View.Core
{
    /// <summary>
    /// ViewModel Activation Handler
    /// Handler Interface를 구현하지 않고 재정의 한 ViewModel Activation Base Class
    /// </summary>
    public abstract class ViewModelActivationHandlerBase<TViewModel> : ActivationHandlerBase<TViewModel>
    {
        protected ViewModelActivationHandlerBase() : base(null)
        {
        }

        /// <summary>
        /// Deactivation does nothing unless overridden.
        /// </summary>
        protected override Task HandleDeactivateAsync(TViewModel subject) => Task.CompletedTask;
    }
}
