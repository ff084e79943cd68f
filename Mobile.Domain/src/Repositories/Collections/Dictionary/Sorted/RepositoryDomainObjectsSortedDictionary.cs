/*
 * Sorted counterpart of the Id-keyed domain object dictionary: it passes each object's long Id as
 * the key to the sorted items dictionary, and the parameterless form starts empty.
 */
using System.Collections.Generic;
using System.Linq;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Repositories.Collections.Dictionary.Sorted
{
    public class RepositoryDomainObjectsSortedDictionary<T> : RepositoryItemsSortedDictionary<long, T>,
        IRepositoryDomainObjectsDictionary<T> where T : IDomainObjectWithId
    {
        public RepositoryDomainObjectsSortedDictionary(IEnumerable<T> items) : base(items, arg => arg.Id)
        {
        }

        public RepositoryDomainObjectsSortedDictionary() : this(Enumerable.Empty<T>())
        {
        }
    }
}
