using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using Formula.Agents.Models;
using Formula.Agents.PririTro.Models;
using Formula.Core;
using Formula.Core.Helpers;
using Formula.Core.Helpers.Win32;
using Formula.Data.Game;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using ReactiveUI;
using Splat;
using Xunit;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.Messages;
using ZalvoMex.Models;
using ZalvoMex.Models.Comparers;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.PurpleOn;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Tests.Support;
using ZalvoMex.Tests.ViewCore;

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
            var handler = new UnhandledExceptionHandler(new RecordingLogHandler());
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
            var log = new RecordingLogHandler();
            var resolver = new ModernDependencyResolver();
            resolver.RegisterConstant<ILogHandler>(log);
            var error = new InvalidOperationException("rx");

            var handler = new RxExceptionHandler(resolver);
            handler.OnNext(error);
            handler.OnError(error);
            handler.OnCompleted();

            Assert.Equal(2, log.Exceptions.Count);
            Assert.All(log.Exceptions, e => Assert.Same(error, e.Exception));
            new RxExceptionHandler(new ModernDependencyResolver()).OnNext(error);
        }

        [Fact]
        public void Menu_item_comparer_keeps_one_item_per_key()
        {
            var comparer = new PurpleMenuItemComparer(item => item.Id);
            var items = new[] { new PurpleMenuItem { Id = "home" }, new PurpleMenuItem { Id = "store" }, new PurpleMenuItem { Id = "home" } };

            var distinct = items.Distinct(comparer).Select(x => x.Id).ToArray();

            Assert.Equal(new[] { "home", "store" }, distinct);
            Assert.False(comparer.Equals(items[0], null));
            Assert.True(comparer.Equals(null, null));
            Assert.Equal(0, comparer.GetHashCode(new PurpleMenuItem()));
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
            using (var provider = new GameUserProvider(null, null))
            {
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
        public void Shared_memory_round_trips_where_the_system_has_it_and_logs_where_it_does_not()
        {
            var log = new RecordingLogHandler();
            using (var handler = new PurpleSharedMemoryHandler(log))
            {
                var key = Guid.NewGuid().ToString("N");
                if (handler.Write(new { GameId = "l2m" }, key))
                {
                    Assert.Equal("{\"GameId\":\"l2m\"}", handler.Read(key));
                }
                else
                {
                    Assert.Null(handler.Read(key));
                    Assert.Equal(2, log.Exceptions.Count);
                }
                Assert.False(handler.Write(new string('x', 6000), key));
            }
        }

        [Fact]
        public void Window_messages_bring_the_launcher_back()
        {
            var tray = new Given<ISystemTrayService>();
            var handler = new ReceiveMessageHandler(null, null, new RecordingLogHandler(), null, null, null, null, tray.Instance);

            handler.ReceiveMessage(Win32MessageCode.WM_SYSCOMMAND, IntPtr.Zero, IntPtr.Zero);
            Assert.Empty(tray.Calls);
            handler.ReceiveMessage(Win32MessageCode.WM_USER_SET_FOREGROUND, IntPtr.Zero, IntPtr.Zero);
            Assert.Equal(new[] { "Normalize" }, tray.Calls);
        }
    }
}
