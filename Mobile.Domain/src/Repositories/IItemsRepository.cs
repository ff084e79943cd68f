using Mobile.Domain.Application.Ready;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// A ready-aware repository seen through its item collection, as RepositoryItemProvider reads it.
    /// </summary>
    public interface IItemsRepository<T> : IReadyStatusProvider
    {
        IRepositoryItems<T> RepositoryItems { get; }
    }
}
