using System.Linq;
using System.Threading.Tasks;
using ReactiveUI;
using Xunit;
using ZalvoMex.Services;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Screens2
{
    public class TabPageNavigationTests
    {
        private class HostScreen : IScreen
        {
            public RoutingState Router { get; } = new RoutingState();
        }

        [Fact]
        public async Task Selected_page_is_navigated_to_on_its_host_and_no_page_navigates_nowhere()
        {
            var host = new HostScreen();
            var page = new TabPageViewModel(host, "news");

            await NavigateServiceExtensions.NavigateToPageAsync(null, page);
            await NavigateServiceExtensions.NavigateToPageAsync(null, null);

            Assert.Same(page, host.Router.NavigationStack.Single());
        }
    }
}
