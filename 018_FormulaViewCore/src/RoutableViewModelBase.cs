/*
 * Routable view model for ReactiveUI routing that keeps its host screen and always reports an
 * empty URL path segment.
 */
using ReactiveUI;
using Splat;
using System.Reactive.Linq;

namespace Formula.View.Core
{
    public class RoutableViewModelBase : NGPViewModelBase, IRoutableViewModel
    {
        protected RoutableViewModelBase(IScreen hostScreen)
        {           
            HostScreen = hostScreen;
        }

        public string UrlPathSegment => string.Empty;

        public IScreen HostScreen { get; }
    }
}
