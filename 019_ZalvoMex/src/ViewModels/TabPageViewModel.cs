using ReactiveUI;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// A tab page: selecting its tab navigates its host screen to it.
    /// </summary>
    public class TabPageViewModel : ReactiveObject, ITabPageViewModel, IRoutableViewModel
    {
        public TabPageViewModel(IScreen hostScreen, string urlPathSegment)
        {
            HostScreen = hostScreen;
            UrlPathSegment = urlPathSegment;
        }

        public string UrlPathSegment { get; }

        public IScreen HostScreen { get; }
    }
}
