/*
 * Creates dictionaries of domain objects that carry an id, either empty or filled from given
 * items. Each comes in a plain or a sorted form.
 */
using Core.Container.Attributes;
using Mobile.Domain.Instrumentation;
using Mobile.Domain.Repositories.Collections.Dictionary.Sorted;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Repositories.Collections.Dictionary
{
    public interface IRepositoryDomainObjectsDictionaryFactory
    {
        IRepositoryDomainObjectsDictionary<T> Create<T>(IEnumerable<T> items) where T : IDomainObjectWithId;
        IRepositoryDomainObjectsDictionary<T> Create<T>() where T : IDomainObjectWithId;
        /// <summary>
        /// CreateSorted mirrors Create but returns the sorted form.
        /// </summary>
        IRepositoryDomainObjectsDictionary<T> CreateSorted<T>(IEnumerable<T> items) where T : IDomainObjectWithId;
        IRepositoryDomainObjectsDictionary<T> CreateSorted<T>() where T : IDomainObjectWithId;
    }
}
