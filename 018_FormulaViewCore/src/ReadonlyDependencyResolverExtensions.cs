using System;
using Splat;

namespace Formula.View.Core
{
    public static class ReadonlyDependencyResolverExtensions
    {
        /// <summary>
        /// Like GetService, but throws when nothing is registered for T.
        /// </summary>
        public static T GetRequiredService<T>(this IReadonlyDependencyResolver resolver, string contract = null)
        {
            var service = resolver.GetService<T>(contract);
            if (service == null)
            {
                throw new InvalidOperationException($"No service of type {typeof(T).FullName} is registered.");
            }

            return service;
        }
    }
}
