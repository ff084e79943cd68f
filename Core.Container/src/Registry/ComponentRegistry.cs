/*
 * Stores registrations in four separate collections and answers GetSources by merging them into
 * one array per service type. Add, AddGeneric and AddDynamicSource only append. GetSources
 * computes the merged array once per service type and visibility flag and then caches it, so every
 * Add must happen before the first lookup of that type. Find does the merging, and Find is the
 * only reader of the stores.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Core.Container.Generated;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;
using Core.Container.Services;

namespace Core.Container.Registry
{
    /// <summary>
    /// The registrations of one container, filled before it is built and read-only after.
    /// Sources of a service come in precedence order: compile-time registrations, open generics,
    /// then explicit registrations in the order made; the last one serves a single resolve, all
    /// of them serve IEnumerable. Dynamic sources are asked only when there is nothing else.
    /// </summary>
    internal sealed class ComponentRegistry
    {
        /// <summary>
        /// Each explicit source keeps its own ownContainerOnly flag, so one service type can mix
        /// entries that other containers can see with entries they cannot.
        /// </summary>
        private readonly Dictionary<Type, List<(IServiceSource Source, bool OwnContainerOnly)>> _registrations =
            new Dictionary<Type, List<(IServiceSource, bool)>>();
        private readonly List<OpenGenericRegistration> _generics = new List<OpenGenericRegistration>();
        private readonly List<(IDynamicRegistrationSource Source, bool OwnContainerOnly)> _dynamicSources =
            new List<(IDynamicRegistrationSource, bool)>();
        /// <summary>
        /// Handed to CompileTimeRegistrationsReader on every Find, and lives as long as the
        /// registry.
        /// </summary>
        private readonly Dictionary<Type, IServiceSource[]> _compileTimeSources = new Dictionary<Type, IServiceSource[]>();
        /// <summary>
        /// Keyed by service type and visibility flag, because the two flag values filter
        /// differently and need separate results.
        /// </summary>
        private readonly ConcurrentDictionary<(Type, bool), IServiceSource[]> _cache =
            new ConcurrentDictionary<(Type, bool), IServiceSource[]>();

        public ComponentRegistry(ICompileTimeRegistrations compileTimeRegistrations)
        {
            CompileTimeRegistrations = compileTimeRegistrations;
        }

        public ICompileTimeRegistrations CompileTimeRegistrations { get; }

        public void Add(Type serviceType, IServiceSource source, bool ownContainerOnly)
        {
            if (!_registrations.TryGetValue(serviceType, out var sources))
            {
                sources = new List<(IServiceSource, bool)>();
                _registrations.Add(serviceType, sources);
            }

            sources.Add((source, ownContainerOnly));
        }

        public void AddGeneric(OpenGenericRegistration registration)
        {
            _generics.Add(registration);
        }

        public void AddDynamicSource(IDynamicRegistrationSource source, bool ownContainerOnly)
        {
            _dynamicSources.Add((source, ownContainerOnly));
        }

        /// <param name="includeOwnContainerOnly">False when asked by another container through
        /// its fallback context.</param>
        public IServiceSource[] GetSources(Type serviceType, bool includeOwnContainerOnly)
        {
            // Under concurrent first lookups of one key, GetOrAdd can run Find more than once.
            // Only one array is stored, and every caller gets that one.
            return _cache.GetOrAdd((serviceType, includeOwnContainerOnly), key => Find(key.Item1, key.Item2));
        }

        private IServiceSource[] Find(Type serviceType, bool includeOwnContainerOnly)
        {
            var result = new List<IServiceSource>();
            // The compile-time registrations may be null, and then only runtime registrations
            // count.
            if (CompileTimeRegistrations != null)
            {
                result.AddRange(CompileTimeRegistrationsReader.Read(CompileTimeRegistrations, serviceType, _compileTimeSources));
            }

            // Every open generic that closes over the requested type adds a source, so several
            // generics can answer one closed type.
            foreach (var generic in _generics)
            {
                if (generic.TryCreateSource(serviceType, out var source))
                {
                    result.Add(source);
                }
            }

            if (_registrations.TryGetValue(serviceType, out var registered))
            {
                foreach (var (source, ownContainerOnly) in registered)
                {
                    // Entries marked own-container-only are left out when another container asks.
                    if (includeOwnContainerOnly || !ownContainerOnly)
                    {
                        result.Add(source);
                    }
                }
            }

            // Example: if only a dynamic source could serve IFoo, that source is asked. If any
            // compile-time, generic or explicit source exists, the dynamic sources are skipped
            // even when they could answer.
            if (result.Count == 0)
            {
                foreach (var (dynamicSource, ownContainerOnly) in _dynamicSources)
                {
                    if ((includeOwnContainerOnly || !ownContainerOnly)
                        && dynamicSource.TryFindServiceSource(DynamicRegistrationSearchContext.Instance, serviceType, out var source))
                    {
                        result.Add(source);
                        // The first dynamic source that answers wins, and the later ones are not
                        // asked.
                        break;
                    }
                }
            }

            // An empty array means no source at all, and that empty result is cached too.
            return result.ToArray();
        }
    }
}
