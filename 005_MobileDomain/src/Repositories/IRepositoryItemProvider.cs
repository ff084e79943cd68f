using System;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// Follows one repository item by id; Item is null while the repository is not ready or has no
    /// such item.
    /// </summary>
    public interface IRepositoryItemProvider<T> : IDisposable
    {
        long ItemId { get; set; }

        T Item { get; }

        bool IsReady { get; }

        event Action ItemUpdatedOrReplaced;

        /// <summary>Raised when another object, or none, now stands for the item.</summary>
        event Action ItemReplaced;

        event Action IsReadyChanged;
    }
}
