using System.Linq;
using Autofac;
using ReactiveUI;
using Splat;
using Xunit;
using ZalvoMex.Composition;

namespace ZalvoMex.Tests.Start
{
    public class AutofacDependencyResolverTests
    {
        private sealed class Screen : IScreen
        {
            public RoutingState Router { get; } = null;
        }

        [Fact]
        public void Container_services_answer_until_a_later_registration_takes_the_type_over()
        {
            var builder = new ContainerBuilder();
            var fromContainer = new Screen();
            builder.RegisterInstance(fromContainer).As<IScreen>();
            using (var resolver = new AutofacDependencyResolver(builder.Build()))
            {
                Assert.Same(fromContainer, resolver.GetService<IScreen>());
                Assert.True(resolver.HasRegistration(typeof(IScreen)));
                Assert.Null(resolver.GetService<IViewLocator>());

                // The navigation registers each new shell as the IScreen while the program runs.
                var shell = new Screen();
                resolver.Register(() => shell, typeof(IScreen));
                Assert.Same(shell, resolver.GetService<IScreen>());
                Assert.Equal(new object[] { fromContainer, shell }, resolver.GetServices<IScreen>().ToArray());

                resolver.UnregisterCurrent(typeof(IScreen));
                Assert.Same(fromContainer, resolver.GetService<IScreen>());
            }
        }
    }
}
