using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Formula.Agents.PririTro.Models;
using Formula.Core;
using Formula.Core.Helpers;
using Formula.Core.Helpers.Win32;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Splat;
using Xunit;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.Comparers;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.PurpleOn;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.App
{
    public class AppTypesTests
    {
        [Fact]
        public void Launcher_flags_reach_ExecutingOptions()
        {
            // AppCommandLine keeps the first parse for the process (the start tests own it), so the
            // same parser is run here through a helper of its own.
            var helper = new AppCommandLineHelper<ExecutingOptions>();
            var options = helper.GetOptions(new[]
            {
                "--auto-login", "np", "--account", "user@mail.example", "--restart-sign-in", "--uninstall",
                "--service-network", "sandbox", "--account-company-code", "lamp", "--gpg",
            });

            Assert.Equal("np", options.AutoLogin);
            Assert.Equal("user@mail.example", options.Account);
            Assert.True(options.IsRestartSignIn);
            Assert.True(options.IsUninstall);
            Assert.Equal(ServiceNetwork.Sandbox, options.ServiceNetwork);
            Assert.Equal(CompanyCode.Lamp, options.AccountCompanyCode);
            Assert.True(options.LogGpg);
            Assert.False(options.IsClearCacheOption);
            // The first parse is kept; later arguments are ignored.
            Assert.Same(options, helper.GetOptions(new[] { "--account", "other" }));
        }

        [Fact]
        public void An_unknown_flag_is_skipped_and_a_bad_enum_value_throws()
        {
            var options = new AppCommandLineHelper<ExecutingOptions>().Parse(new[] { "--no-such-flag", "--background", "--app-group-code", "all" });
            Assert.True(options.IsBackground);
            Assert.Equal("all", options.AppGroupCode);

            Assert.Throws<AggregateException>(() => new AppCommandLineHelper<ExecutingOptions>().Parse(new[] { "--service-network", "nowhere" }));
        }

        [Fact]
        public void Unhandled_exception_is_appended_to_the_fatal_log_encrypted()
        {
            var handler = new UnhandledExceptionHandler(ProgramLog.Handler);
            var marker = "fatal-" + Guid.NewGuid().ToString("N");

            var path = handler.WriteFatalLog(new InvalidOperationException(marker), "Dispatcher");
            var lengthAfterFirst = new FileInfo(path).Length;
            handler.WriteFatalLog(new InvalidOperationException(marker), "AppDomain");

            Assert.Equal("Launcher.Fatal.logx", Path.GetFileName(path));
            var text = File.ReadAllText(path);
            Assert.DoesNotContain(marker, text);
            Assert.True(new FileInfo(path).Length > lengthAfterFirst);
        }

        [Fact]
        public void Rx_exceptions_go_to_the_registered_log_handler_and_are_dropped_without_one()
        {
            var log = ProgramLog.Listen();
            var resolver = new ModernDependencyResolver();
            resolver.RegisterConstant<ILogHandler>(ProgramLog.Handler);
            var error = new InvalidOperationException("rx");

            var handler = new RxExceptionHandler(resolver);
            handler.OnNext(error);
            handler.OnError(error);
            handler.OnCompleted();

            Assert.Equal(new[] { error, error }, log.Exceptions(nameof(RxExceptionHandler)));
            new RxExceptionHandler(new ModernDependencyResolver()).OnNext(error);
            Assert.Equal(2, log.Exceptions(nameof(RxExceptionHandler)).Length);
        }

        [Fact]
        public void Menu_item_comparer_keeps_one_item_per_key()
        {
            var comparer = new PurpleMenuItemComparer(item => item.Id);
            var items = new[] { new PurpleMenuItem { Id = "home" }, new PurpleMenuItem { Id = "store" }, new PurpleMenuItem { Id = "home" } };

            var distinct = items.Distinct(comparer).Select(x => x.Id).ToArray();

            Assert.Equal(new[] { "home", "store" }, distinct);
        }

        [Fact]
        public void Manager_adds_once_creates_on_demand_and_empties()
        {
            var manager = new Manager<string>();
            manager.Add("a", "1");
            Assert.Throws<ArgumentException>(() => manager.Add("a", "2"));
            manager.AddOrUpdate("a", "3");
            var calls = 0;
            Assert.Equal("4", manager.GetOrAdd("b", () => { calls++; return "4"; }));
            Assert.Equal("4", manager.GetOrAdd("b", () => { calls++; return "5"; }));
            Assert.Equal(1, calls);
            Assert.Null(manager.Get("missing"));

            Assert.Equal(new[] { "3", "4" }, manager.RemoveAll().OrderBy(x => x));
            Assert.False(manager.HasKey("a"));

            var created = new List<string>();
            var factoryManager = new FactoryManager<string>(new ManagerDataProvider<string>(key => { created.Add(key); return key.ToUpperInvariant(); }));
            Assert.Equal("X", factoryManager.Get("x"));
            Assert.Equal("X", factoryManager.Get("x"));
            Assert.Equal(new[] { "x" }, created);
        }

        [Fact]
        public async Task Game_user_provider_populates_adds_updates_and_removes()
        {
            using (var start = new ProgramStart().Start())
            {
                var provider = start.Get<IGameUserProvider>();
                var first = new GameUser(null, "a");
                var second = new GameUser(null, "b");
                await provider.PopulateAsync(new[] { new GameUser(null, "old") });
                await provider.PopulateAsync(new[] { first });
                await provider.AddSubUsersAsync(second);
                Assert.Equal(new[] { "a", "b" }, provider.GameUsers.Items.Select(x => x.GameId));

                await provider.AddOrUpdateAsync(null, "c");
                await provider.AddOrUpdateAsync(null, "c");
                Assert.Equal(3, provider.GameUsers.Count);

                provider.RemoveUsers(first);
                Assert.Equal(new[] { "b", "c" }, provider.GameUsers.Items.Select(x => x.GameId));
                provider.Clear();
                Assert.Equal(0, provider.GameUsers.Count);
            }
        }

        [Fact]
        public void Shared_memory_refuses_data_past_its_block_and_logs_what_did_not_fit()
        {
            var log = ProgramLog.Listen();
            using (var handler = new PurpleSharedMemoryHandler(ProgramLog.Handler))
            {
                Assert.False(handler.Write(new string('x', 6000), "k"));
                Assert.Contains(log.GetEvents(), e => e.RenderedMessage.Contains("[SharedMemory] PURPLE_k: 12002 bytes do not fit in 10000"));
            }
        }

        [Fact]
        public void Window_messages_bring_the_launcher_back()
        {
            using (var start = new ProgramStart().Start())
            {
                var handler = start.Get<Formula.View.Core.IWin32MessageHandler>();

                handler.ReceiveMessage(Win32MessageCode.WM_SYSCOMMAND, IntPtr.Zero, IntPtr.Zero);
                Assert.Empty(start.Tray.Calls);
                handler.ReceiveMessage(Win32MessageCode.WM_USER_SET_FOREGROUND, IntPtr.Zero, IntPtr.Zero);
                Assert.Equal(new[] { "Normalize" }, start.Tray.Calls);
            }
        }
    }
}
