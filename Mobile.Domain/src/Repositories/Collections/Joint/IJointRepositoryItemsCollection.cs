/*
 * A disposable item sequence that declares no members of its own.
 */
using System;

namespace Mobile.Domain.Repositories.Collections.Joint
{
    public interface IJointRepositoryItemsCollection<T> : IDisposableRepositoryItems<T>
    {
    }
}
