using System;
using Mobile.Domain.Instrumentation;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// A repository item found by its Id that tells when its own state changes.
    /// </summary>
    public interface IRepositoryItemWithId : IDomainObjectWithId
    {
        event Action Updated;
    }
}
