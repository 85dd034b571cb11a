using System;
using System.Collections.Generic;
using System.Linq;
using Autofac;
using Splat;

namespace ZalvoMex.Composition
{
    /// <summary>
    /// Splat's resolver over the app's Autofac container: what the container holds comes from it;
    /// registrations made later through Locator.CurrentMutable (ReactiveUI's own services, the
    /// current IScreen) go to a plain Splat resolver beside it, and a later registration there
    /// takes the type over from the container.
    /// </summary>
    public sealed class AutofacDependencyResolver : IDependencyResolver
    {
        private readonly ILifetimeScope _container;
        private readonly ModernDependencyResolver _registrations = new ModernDependencyResolver();

        public AutofacDependencyResolver(ILifetimeScope container)
        {
            _container = container ?? throw new ArgumentNullException(nameof(container));
        }

        public object GetService(Type serviceType, string contract = null)
        {
            if (_registrations.HasRegistration(serviceType, contract))
            {
                return _registrations.GetService(serviceType, contract);
            }

            return TryResolve(serviceType, contract, out var service) ? service : null;
        }

        public IEnumerable<object> GetServices(Type serviceType, string contract = null)
        {
            var enumerableType = typeof(IEnumerable<>).MakeGenericType(serviceType ?? typeof(NullServiceType));
            var services = TryResolve(enumerableType, contract, out var resolved) ? ((System.Collections.IEnumerable) resolved).Cast<object>() : Enumerable.Empty<object>();
            return services.Concat(_registrations.GetServices(serviceType, contract)).ToList();
        }

        public bool HasRegistration(Type serviceType, string contract = null)
        {
            return _registrations.HasRegistration(serviceType, contract) || IsRegistered(serviceType ?? typeof(NullServiceType), contract);
        }

        public void Register(Func<object> factory, Type serviceType, string contract = null)
        {
            _registrations.Register(factory, serviceType, contract);
        }

        public void UnregisterCurrent(Type serviceType, string contract = null)
        {
            _registrations.UnregisterCurrent(serviceType, contract);
        }

        public void UnregisterAll(Type serviceType, string contract = null)
        {
            _registrations.UnregisterAll(serviceType, contract);
        }

        public IDisposable ServiceRegistrationCallback(Type serviceType, string contract, Action<IDisposable> callback)
        {
            return _registrations.ServiceRegistrationCallback(serviceType, contract, callback);
        }

        public void Dispose()
        {
            _registrations.Dispose();
            _container.Dispose();
        }

        private bool IsRegistered(Type serviceType, string contract)
        {
            return contract == null ? _container.IsRegistered(serviceType) : _container.IsRegisteredWithName(contract, serviceType);
        }

        private bool TryResolve(Type serviceType, string contract, out object service)
        {
            serviceType ??= typeof(NullServiceType);
            if (contract == null)
            {
                return _container.TryResolve(serviceType, out service);
            }

            return _container.TryResolveNamed(contract, serviceType, out service);
        }
    }
}
