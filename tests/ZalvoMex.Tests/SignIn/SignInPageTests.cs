using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using CefSharp;
using Formula.Data.Launcher;
using Formula.Services.Platform.Services;
using NcStsServer;
using Newtonsoft.Json.Linq;
using Xunit;
using ZalvoMex.Cef.CefHandlers;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.SignIn
{
    /// <summary>
    /// The login web page as the program joins it: the start's container on the shipped configs
    /// (only the gates pointed at the STS stand-in and a local API gate), the sign-in shell's
    /// browser given the page's address, and the page's result coming back the way the page hands
    /// it: the browser going to the purple: return address, which the engine hands to the
    /// scheme's factory (here called as the engine would; the CefSharp stand-in loads no page).
    /// </summary>
    public class SignInPageTests : IDisposable
    {
        private readonly StsServer _sts = new StsServer("token-1", "user-9");
        private readonly LocalHttpServer _apiGate = new LocalHttpServer(r => (404, "{}"));
        private readonly ProgramStart _program;

        public SignInPageTests()
        {
            _sts.AddUser("token-2", "user-2", "second");
            // The configs shipped beside the program, the gates on the stand-ins, the games' and
            // modules' under the start's network.
            var shipped = AppDomain.CurrentDomain.BaseDirectory;
            var config = JObject.Parse(File.ReadAllText(Path.Combine(shipped, "LauncherAppConfig.json")));
            config["apiGate"] = new JObject { ["host"] = _apiGate.BaseUri, ["port"] = _apiGate.Port };
            config["cliGate"] = new JObject { ["host"] = "127.0.0.1", ["port"] = _sts.Port };
            _program = new ProgramStart(config);
            foreach (var name in new[] { "GameConfig.json", "ModuleConfig.json" })
                File.WriteAllText(Path.Combine(_program.Folder, name), File.ReadAllText(Path.Combine(shipped, name)).Replace("\"Live\"", "\"RC\""));
        }

        public void Dispose()
        {
            _program.Dispose();
            _sts.Dispose();
            _apiGate.Dispose();
        }

        [Fact]
        public async Task With_nothing_saved_the_page_signs_a_user_in_and_after_log_out_another()
        {
            var container = Start();
            var navigation = _program.Navigation;
            var shell = ShowSignInShell(container);
            // A return with an error code shows the sign-in error with its text, one with no token
            // signs no one in: the page is shown again each time, and its next return signs in.
            PageReturns(container, "purple://signin?errorCode=5001");
            Assert.True(SpinWait.SpinUntil(() => shell.IsShownErrorMessage, 20000));
            Assert.False(string.IsNullOrEmpty(shell.ErrorMessage));
            PageReturns(container, "purple://signin");
            PageReturns(container, "purple://signin?login_token=token-1");
            await navigation.WaitForAsync(nameof(MainShellViewModel));
            Assert.Single(_sts.Requests, "Auth/LoginTokenStart");
            Assert.Equal("user-9", container.Resolve<CliGate>().UserId);

            container.Resolve<MainShellViewModel>().LogoutCommand.Execute(null);
            await navigation.WaitForAsync(nameof(SignInShellViewModel));
            // Logged out: the gates are cleared and the user's session is no longer kept.
            var (apiGate, cliGate) = (container.Resolve<ApiGate>(), container.Resolve<CliGate>());
            Assert.True(SpinWait.SpinUntil(() => !cliGate.IsAuthenticated && cliGate.UserId == null, 30000));
            Assert.Equal((null, null), (apiGate.UserId, apiGate.Session));
            var users = container.Resolve<IMainUserInfoService>();
            Assert.Null(await users.GetSessionSecretAsync((await users.GetAllAsync()).Single()));
            ShowSignInShell(container);
            PageReturns(container, "purple://signin?login_token=token-2");

            Assert.True(SpinWait.SpinUntil(() => navigation.Windows.Count(x => x == nameof(MainShellViewModel)) == 2, 30000));
            Assert.Equal("user-2", container.Resolve<ApiGate>().UserId);
            Assert.Equal("user-2", container.Resolve<MainSignInService>().MainUser.Info.UserId);
        }

        /// <summary>
        /// The sign-in shell shown; with no automatic sign-in to make, its browser shows the
        /// config's login web page.
        /// </summary>
        private static SignInShellViewModel ShowSignInShell(IContainer container)
        {
            var shell = container.Resolve<SignInShellViewModel>();
            shell.Activator.Activate();
            Assert.True(SpinWait.SpinUntil(() => shell.SignInWebView.Address == container.Resolve<LauncherAppConfig>().LoginWebUri, 30000));
            return shell;
        }

        /// <summary>
        /// The page, once shown, goes to its return address: the engine asks the purple: scheme's
        /// factory for it.
        /// </summary>
        private static void PageReturns(IContainer container, string returnUri)
        {
            var page = container.Resolve<SignInWebViewController>();
            Assert.True(SpinWait.SpinUntil(() => page.Address != null, 30000));
            Assert.Null(container.Resolve<SchemeHandlerFactory>().Create(null, null, SchemeHandlerFactory.CustomScheme, new Request { Url = returnUri }));
        }

        /// <summary>
        /// The program's start with these arguments, as SignIn/SignInJobTests makes it.
        /// </summary>
        private IContainer Start(params string[] args)
        {
            // As ViewRegistrations (WPF) registers them.
            return _program.Start(builder =>
            {
                builder.RegisterType<SignInShellViewModel>();
                builder.RegisterType<MainShellViewModel>();
            }, args).Container;
        }
    }
}
