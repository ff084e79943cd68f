/*
 * Indexes domain objects by their long Id on top of the key-indexed items dictionary; the
 * parameterless form starts empty, and duplicate Ids among the initial items throw
 * ArgumentException.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Repositories.Collections.Dictionary
{
    public class RepositoryDomainObjectsDictionary<T> : RepositoryItemsDictionary<long, T>,
        IRepositoryDomainObjectsDictionary<T> where T : IDomainObjectWithId
    {
        public RepositoryDomainObjectsDictionary(IEnumerable<T> items) : base(items, arg => arg.Id)
        {
        }

        public RepositoryDomainObjectsDictionary() : this(Enumerable.Empty<T>())
        {
        }
    }
}
