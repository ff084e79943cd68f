/*
 * Turns the export attributes declared on one concrete class into a single registration
 * description. ReadAll applies this to every loadable type of an assembly and drops the types that
 * yield nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Core.Container.Attributes;
using Core.Container.Attributes.Exported;
using Core.Container.Build;
using Core.Container.Lifetime;

namespace Core.Container.Exports
{
    /// <summary>
    /// The registration the export attributes of one class describe: the service types of all
    /// its export attributes (the class itself when none is named), the first lifetime given
    /// (InstancePerContainer overrides it), the first contract given, and who owns the instance.
    /// </summary>
    internal sealed class ExportDescription
    {
        private ExportDescription(Type implementationType, Type[] serviceTypes, InstanceKind instanceKind, Owned owned, string contract)
        {
            ImplementationType = implementationType;
            ServiceTypes = serviceTypes;
            InstanceKind = instanceKind;
            Owned = owned;
            Contract = contract;
        }

        public Type ImplementationType { get; }

        public Type[] ServiceTypes { get; }

        public InstanceKind InstanceKind { get; }

        public Owned Owned { get; }

        public string Contract { get; }

        public static ExportDescription Read(Type type)
        {
            // Interfaces, structs, abstract classes and open generics give null and are skipped.
            if (!type.IsClass || type.IsAbstract || type.IsGenericTypeDefinition)
            {
                return null;
            }

            // Only attributes declared on the type itself count, because inherit is false.
            var exports = type.GetCustomAttributes(false).OfType<IExportAttribute>().ToArray();
            if (exports.Length == 0)
            {
                return null;
            }

            // Distinct keeps one copy when two attributes name the same service type.
            var serviceTypes = exports.SelectMany(e => e.ServiceTypes).Distinct().ToList();
            if (serviceTypes.Count == 0)
            {
                serviceTypes.Add(type);
            }

            // With lifetimes null and then PerLifetimeScope on two attributes, the second is
            // taken; no lifetime at all gives InstanceKind.Default.
            var instanceKind = type.GetCustomAttribute<InstancePerContainerAttribute>() != null
                ? InstanceKind.InstancePerContainer
                : exports.Select(e => e.ExportedInstanceKind).FirstOrDefault(k => k.HasValue) ?? InstanceKind.Default;
            // One externally owned attribute outweighs the lifetime's default ownership.
            var owned = exports.Any(e => e.IsExternallyOwned) ? Owned.Externally : Lifetimes.DefaultOwned(instanceKind);
            var contract = exports.Select(e => e.Contract).FirstOrDefault(c => c != null);

            return new ExportDescription(type, serviceTypes.ToArray(), instanceKind, owned, contract);
        }

        public static IEnumerable<ExportDescription> ReadAll(Assembly assembly)
        {
            Type[] types;
            try
            {
                types = assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                // When some types fail to load, the array holds null for them; the types that did
                // load are still read.
                types = e.Types.Where(t => t != null).ToArray();
            }

            // Lazy: Read runs for each type only as the result is enumerated.
            return types.Select(Read).Where(d => d != null);
        }
    }
}
