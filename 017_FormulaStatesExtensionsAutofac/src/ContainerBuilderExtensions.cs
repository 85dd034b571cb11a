/*
 * Validates the given assemblies and adds a StatesModule that scans them to an Autofac builder,
 * returning that builder for chaining.
 */
using System;
using System.Linq;
using System.Reflection;
using Autofac;

namespace Formula.States.Extensions.Autofac
{
    public static class ContainerBuilderExtensions
    {
        public static ContainerBuilder AddStates(this ContainerBuilder builder, params Assembly[] assemblies)
        {
            var assembliesToScan = assemblies ?? assemblies.ToArray();
            // Rejects an empty or all-null array; a mix of null and non-null assemblies passes
            // through.
            if (assembliesToScan == null || !assembliesToScan.Any() || assembliesToScan.All(x => x == null))
            {
                throw new ArgumentNullException(nameof(assemblies),
                    "Must provide assemblies in order to request States");
            }

            builder.RegisterModule(new StatesModule(assembliesToScan));

            return builder;
        }
    }
}
