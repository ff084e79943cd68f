using System;
using Mobile.Domain.Application.Ready;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// Follows one repository item by id; Item is null while the repository is not ready or has no
    /// such item. Ready as its repository (the screens read it as a ready status provider).
    /// </summary>
    public interface IRepositoryItemProvider<T> : IReadyStatusProviderBase, IDisposable
    {
        long ItemId { get; set; }

        T Item { get; }

        event Action ItemUpdatedOrReplaced;

        /// <summary>Raised when another object, or none, now stands for the item.</summary>
        event Action ItemReplaced;
    }
}
