using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Autofac;
using Autofac.Core;
using Autofac.Core.Activators.Reflection;
using Formula.Core.Helpers;
using Formula.Data.GameServices;
using Formula.Data.Models;
using Formula.Infrastructure.Logis;
using Formula.Services.Log.Handlers;
using Formula.Storage;
using Xunit;
using ZalvoMex.Composition;
using ZalvoMex.Infrastructure;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Tests.Start
{
    /// <summary>
    /// The program's container (its Mono-loadable half, AppRegistrations) can build what it
    /// registers.
    /// </summary>
    public class ContainerResolutionTests : IDisposable
    {
        /// <summary>
        /// Registered classes still waiting on a service that is out of the build, and why.
        /// </summary>
        private static readonly string[] KnownGaps =
        {
            "GameRequestService",         // IIdentificationService (out) is handed null: it is never called
        };

        /// <summary>
        /// Services the views' registrations (ViewRegistrations, WPF) give the program.
        /// </summary>
        private static readonly string[] ViewServices = { "IDialogMessageService", "INavigateService", "ISystemTrayService", "IWebContentsController" };

        private readonly string _dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "resolve-" + Guid.NewGuid().ToString("N"))).FullName;
        private readonly string _appName = "ZalvoMexResolve-" + Guid.NewGuid().ToString("N");
        private readonly AppStart _start;
        private readonly IContainer _container;

        public ContainerResolutionTests()
        {
            AppContainerTests.CopyShippedConfigs(_dir, _appName);
            var options = new AppCommandLineHelper<ExecutingOptions>().GetOptions(new string[0]);
            _start = new AppStart("1.0.0", _dir);
            var builder = _start.Load(options, typeof(ContainerResolutionTests).Assembly);
            builder.RegisterInstance(new States.EventRecorder());
            _container = builder.Build();
        }

        public void Dispose()
        {
            _container.Dispose();
            _start.Dispose();
            Directory.Delete(_dir, true);
            Directory.Delete(DirectoryHelper.GetLocalAppDataPath(_appName), true);
            Directory.Delete(DirectoryHelper.GetAppDataPath(_appName), true);
        }

        [Fact]
        public void Every_registered_class_has_a_constructor_the_container_can_fill()
        {
            var unfilled = _container.ComponentRegistry.Registrations
                .Select(r => (r.Activator as ReflectionActivator)?.LimitType)
                .Where(t => t != null && t.Assembly == typeof(AppRegistrations).Assembly && !KnownGaps.Contains(t.Name))
                .Where(t => !t.GetConstructors().Any(c => c.GetParameters().All(p => p.HasDefaultValue || _container.IsRegistered(p.ParameterType) || ViewServices.Contains(p.ParameterType.Name))))
                .Select(t => t.FullName)
                .ToList();

            Assert.Empty(unfilled);
        }

        [Fact]
        public void Every_registered_service_resolves_from_the_shipped_configs()
        {
            var failed = new List<string>();
            foreach (var service in _container.ComponentRegistry.Registrations.SelectMany(r => r.Services).OfType<TypedService>().Distinct())
            {
                try
                {
                    _container.ResolveService(service);
                }
                catch (DependencyResolutionException e)
                {
                    // What needs a window (WPF, the views' services) or a service out of the build is left out
                    // (a menu item's WPF style, once it failed to load, is named by its menu item type).
                    if (!ViewServices.Concat(KnownGaps).Append("PresentationFramework").Append("PurpleBadgedMenuItem").Any(e.ToString().Contains))
                    {
                        failed.Add(service.ServiceType.Name + ": " + e.GetBaseException().Message);
                    }
                }
            }

            Assert.True(failed.Count == 0, string.Join("\n", failed));
        }

        [Fact]
        public void The_box_tools_handler_is_the_one_resolved_for_box_messages()
        {
            Assert.IsType<PurpleBoxHandler>(_container.Resolve<IPurpleBoxHandler>());
            Assert.Equal(2, _container.ComponentRegistry.RegistrationsFor(new Autofac.Core.TypedService(typeof(IPurpleBoxHandler))).Count());
        }

        [Fact]
        public async Task The_play_monitor_reads_the_playing_state_of_the_launchers_game_users()
        {
            // The monitor over the program's game user context and provider (the agent, data and
            // status services it also holds are not used for this).
            var logHandler = _container.Resolve<ILogHandler>();
            var users = new GameUserProvider(null, logHandler);
            var context = new GameUserContext(logHandler, null, users);
            var monitor = new GamePlayMonitor(new Lazy<IGameUserContext>(() => context), logHandler, null, null, null);
            var exiting = new GameUser(null, "g1");
            var playing = new GameUser(null, "g1");
            await users.PopulateAsync(new[] { exiting, playing, new GameUser(null, "g2") });
            Assert.False(monitor.IsAnyPlayingGame);

            exiting.SetPlayingStatus(GameServiceStatus.Exiting);
            Assert.Equal(GamePlayingStatus.Exiting, monitor.GetPlayingStatus("g1"));
            Assert.True(monitor.IsAnyPlayingGame);
            playing.SetPlayingStatus(GameServiceStatus.Playing);
            Assert.Equal(GamePlayingStatus.Playing, monitor.GetPlayingStatus("g1"));
            Assert.Equal(GamePlayingStatus.None, monitor.GetPlayingStatus("g2"));
        }
    }
}
