/*
 * Autofac module that registers both state job channels under their own types, one shared pub/sub
 * hub and event bus, and the handler types found in the assemblies given at construction.
 */
using System.Reflection;
using Autofac;
using Autofac.Core;
using Formula.States.Channels;
using Formula.States.Events;
using Formula.States.Events.PubSub;

namespace Formula.States.Extensions.Autofac
{
    public class StatesModule : global::Autofac.Module
    {
        private readonly Assembly[] _assemblies;

        public StatesModule(Assembly[] assemblies)
        {
            _assemblies = assemblies;
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<StateJobSequenceChannel>().AsSelf();
            builder.RegisterType<StateJobParallelChannel>().AsSelf();

            builder.RegisterType<PubSubHub>().As<IPubSubHub>().SingleInstance();
            builder.RegisterType<PubSubEventBus>().As<IStateJobEventBus>().SingleInstance();

            // Handlers are exposed only as the interface, so they resolve together as a
            // collection.
            builder.RegisterAssemblyTypes(_assemblies).AssignableTo<IPubSubStateEventHandler>().As<IPubSubStateEventHandler>();
        }
    }
}
