using System.Reactive.Concurrency;
using ReactiveUI;
using Xunit;
using ZalvoMex.Services.WebService;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.WebScreens
{
    /// <summary>
    /// The browser manager holds WPF browser contexts, which Mono cannot load, so the loader is a
    /// recorder and the manager is absent.
    /// </summary>
    public class WebContentsControllerTests
    {
        [Fact]
        public void Navigate_waits_for_the_main_thread_unless_told_not_to()
        {
            var loader = new Given<IWebContentsLoader>();
            var controller = new WebContentsController(null, null, null, null, null, null, loader.Instance);
            var mainThread = new HistoricalScheduler();
            var saved = RxApp.MainThreadScheduler;
            RxApp.MainThreadScheduler = mainThread;
            try
            {
                controller.Navigate("Home", "http://127.0.0.1/main");
                controller.Navigate("Popup", "http://127.0.0.1/notification", false);
                Assert.Equal(new[] { "LoadAsync Popup,http://127.0.0.1/notification" }, loader.Calls);

                mainThread.Start();
                Assert.Equal("LoadAsync Home,http://127.0.0.1/main", loader.Calls[1]);
            }
            finally
            {
                RxApp.MainThreadScheduler = saved;
            }
        }
    }
}
