using System.Collections.Generic;
using System.Linq;
using Autofac;
using Autofac.Core;
using Xunit;
using ZalvoMex.Tests.Support;

namespace ZalvoMex.Tests.Start
{
    /// <summary>
    /// The program's container, as its start builds it, can make what it registers.
    /// </summary>
    public class ContainerResolutionTests
    {
        [Fact]
        public void Every_registered_service_resolves()
        {
            var failed = new List<string>();
            using (var start = new ProgramStart().Start())
            {
                foreach (var service in start.Container.ComponentRegistry.Registrations.SelectMany(r => r.Services).OfType<TypedService>().Distinct())
                {
                    try
                    {
                        start.Container.ResolveService(service);
                    }
                    catch (DependencyResolutionException e)
                    {
                        failed.Add(service.ServiceType.FullName + ": " + e.GetBaseException().GetType().Name + " " + e.GetBaseException().Message);
                    }
                }
            }

            Assert.True(failed.Count == 0, string.Join("\n", failed));
        }
    }
}
