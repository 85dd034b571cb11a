using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using Formula.View.Core;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Services
{
    public static class NavigateServiceExtensions
    {
        /// <summary>
        /// Navigates the page's host screen to the page; no page, no navigation.
        /// </summary>
        public static Task NavigateToPageAsync(this INavigateService navigateService, TabPageViewModel tabPageViewType)
        {
            if (tabPageViewType == null) return Task.CompletedTask;

            return tabPageViewType.HostScreen.Router.Navigate.Execute(tabPageViewType).ToTask();
        }
    }
}
