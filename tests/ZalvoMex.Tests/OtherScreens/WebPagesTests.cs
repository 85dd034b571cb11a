using System;
using System.ComponentModel;
using System.Reactive.Linq;
using Autofac;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Models;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.OtherScreens
{
    /// <summary>
    /// The web pages' view models (as ViewRegistrations registers them) through the program's web
    /// contents controller: what each page has its browser load, the content addresses the
    /// provider's, from the config.
    /// </summary>
    public class WebPagesTests
    {
        [Fact]
        public void Pages_reach_the_browsers_and_the_addresses_come_from_the_web_host()
        {
            using (var start = new ProgramStart(new JObject { ["homeDomainUri"] = "http://127.0.0.1:6602/" }).Start(b =>
                   {
                       b.RegisterType<NotificationWebViewModel>();
                       b.RegisterType<WebformViewModel>();
                       b.RegisterType<HomeWebContentViewModel>();
                       b.RegisterType<DefaultContentViewModel>();
                   }))
            {
                var main = start.Get<WebContentsProvider>().GetUri(WebContentsProvider.Main);
                Assert.Equal("http://127.0.0.1:6602/notification", start.Get<WebContentsProvider>().GetUri(WebContentsProvider.Notification));
                // A web menu (the navigation context's menus hold WPF styles: it answers one).
                start.Menus.On("GetMenu", a => new PurpleMenuItem { Id = "Store", Uri = main });

                start.Get<NotificationWebViewModel>().Show();
                var form = start.Get<WebformViewModel>();
                form.Initialize("coupon", new Uri("http://127.0.0.1:6602/cart"));
                form.ClosingCommand.Execute(new CancelEventArgs()).Subscribe();
                var web = start.Get<IWebContentsController>();
                web.Back("Home");
                web.NavigateToMenuOrDefault("Home", null, "Setting");
                // The main navigation's home page, and a web menu's page in the menu's browser.
                start.Get<HomeWebContentViewModel>().Initialize(null, main);
                start.Get<DefaultContentViewModel>().MenuId = "Store";

                Assert.Equal(new[]
                {
                    "InitializeAsync Popup,True,,",
                    "InitializeAsync coupon,True,http://127.0.0.1:6602/cart,",
                    "LoadAsync coupon,about:blank",
                    "InitializeAsync Home,False,,System.Action`1[CefSharp.IWebBrowser]",
                    "LoadAsync Home,http://127.0.0.1:6602/main",
                    "LoadAsync Store,http://127.0.0.1:6602/main",
                }, start.Browsers.Calls);
                Assert.Contains("SetCurrentMenu Setting,False", start.Menus.Calls);
            }
        }
    }
}
