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
                    // What needs a window (WPF, the views' services) or a service out of the build is left
                    // out; once a WPF type failed to load, Mono tells a later try of it as a type load error
                    // (a menu item's WPF style is named by its menu item type).
                    if (!ViewServices.Concat(KnownGaps).Append("PresentationFramework").Append("PurpleBadgedMenuItem").Any(e.ToString().Contains)
                        && !(e.GetBaseException() is TypeLoadException))
                    {
                        failed.Add(service.ServiceType.Name + ": " + e.GetBaseException().Message);
                    }
                }
            }

            Assert.True(failed.Count == 0, string.Join("\n", failed));
        }
    }
}
