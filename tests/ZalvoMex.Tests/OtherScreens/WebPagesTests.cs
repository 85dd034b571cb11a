using System;
using System.ComponentModel;
using System.Reactive.Linq;
using Autofac;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// The web pages' view models through the web contents controller, as ViewRegistrations
    /// joins them; the browser contexts are WPF controls Mono cannot load, so the loader (which
    /// hands addresses to them) is a recorder and the content addresses are the provider's, from
    /// the config.
    /// </summary>
    public class WebPagesTests
    {
        [Fact]
        public void Pages_reach_the_browsers_and_the_addresses_come_from_the_web_host()
        {
            var loader = new Given<IWebContentsLoader>();
            using (var start = new ProgramStart(new JObject { ["homeDomainUri"] = "http://127.0.0.1:6602/" }).Start(b =>
                   {
                       b.RegisterType<WebContentsProvider>().SingleInstance();
                       b.RegisterInstance(loader.Instance).As<IWebContentsLoader>();
                       b.RegisterType<WebContentsController>().As<IWebContentsController>().SingleInstance();
                       b.RegisterType<NotificationWebViewModel>();
                       b.RegisterType<WebformViewModel>();
                   }))
            {
                Assert.Equal("http://127.0.0.1:6602/notification", start.Get<WebContentsProvider>().GetUri(WebContentsProvider.Notification));

                start.Get<NotificationWebViewModel>().Show();
                var form = start.Get<WebformViewModel>();
                form.Initialize("coupon", new Uri("http://127.0.0.1:6602/cart"));
                form.ClosingCommand.Execute(new CancelEventArgs()).Subscribe();
                var web = start.Get<IWebContentsController>();
                web.Back("Home");
                web.NavigateToMenuOrDefault("Home", null, "Setting");

                Assert.Equal(new[]
                {
                    "InitializeAsync Popup,True,,",
                    "InitializeAsync coupon,True,http://127.0.0.1:6602/cart,",
                    "LoadAsync coupon,about:blank",
                    "InitializeAsync Home,False,,System.Action`1[CefSharp.IWebBrowser]",
                }, loader.Calls);
                Assert.Equal(300, form.MinWidth);
                Assert.Contains("SetCurrentMenu Setting,False", start.Menus.Calls);
            }
        }
    }
}
