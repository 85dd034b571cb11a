using System.Reactive.Concurrency;
using ReactiveUI;
using Xunit;
using ZalvoMex.Services.WebService;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.WebScreens
{
    /// <summary>
    /// The program's web contents controller from the start's container; the browsers it steers
    /// are WPF controls, so what it has them load is recorded (ProgramStart.Browsers).
    /// </summary>
    public class WebContentsControllerTests
    {
        [Fact]
        public void Navigate_waits_for_the_main_thread_unless_told_not_to()
        {
            var mainThread = new HistoricalScheduler();
            var saved = RxApp.MainThreadScheduler;
            RxApp.MainThreadScheduler = mainThread;
            try
            {
                using (var start = new ProgramStart().Start())
                {
                    var controller = start.Get<IWebContentsController>();
                    controller.Navigate("Home", "http://127.0.0.1/main");
                    controller.Navigate("Popup", "http://127.0.0.1/notification", false);
                    Assert.Equal(new[] { "LoadAsync Popup,http://127.0.0.1/notification" }, start.Browsers.Calls);

                    mainThread.Start();
                    Assert.Equal("LoadAsync Home,http://127.0.0.1/main", start.Browsers.Calls[1]);
                }
            }
            finally
            {
                RxApp.MainThreadScheduler = saved;
            }
        }
    }
}
