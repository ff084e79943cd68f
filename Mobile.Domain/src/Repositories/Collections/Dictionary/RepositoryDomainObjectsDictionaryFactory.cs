/*
 * Container-exported factory that builds Id-keyed domain object dictionaries, either the
 * hash-based or the sorted variant, each with or without initial items; every call constructs a
 * new instance.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories.Collections.Dictionary.Sorted;

namespace Mobile.Domain.Repositories.Collections.Dictionary
{
    [Export(InstanceKind.MultipleInstance, typeof(IRepositoryDomainObjectsDictionaryFactory))]
    public class RepositoryDomainObjectsDictionaryFactory : IRepositoryDomainObjectsDictionaryFactory
    {
        public IRepositoryDomainObjectsDictionary<T> Create<T>(IEnumerable<T> items) where T : IDomainObjectWithId
        {
            // Duplicate Ids among the items make this construction throw ArgumentException from
            // the base dictionary.
            return new RepositoryDomainObjectsDictionary<T>(items);
        }

        public IRepositoryDomainObjectsDictionary<T> Create<T>() where T : IDomainObjectWithId
        {
            return new RepositoryDomainObjectsDictionary<T>();
        }

        /// <summary>
        /// Returns the sorted variant behind the same interface, so callers pick it here rather
        /// than by type.
        /// </summary>
        public IRepositoryDomainObjectsDictionary<T> CreateSorted<T>(IEnumerable<T> items) where T : IDomainObjectWithId
        {
            return new RepositoryDomainObjectsSortedDictionary<T>(items);
        }

        public IRepositoryDomainObjectsDictionary<T> CreateSorted<T>() where T : IDomainObjectWithId
        {
            return new RepositoryDomainObjectsSortedDictionary<T>();
        }
    }
}
