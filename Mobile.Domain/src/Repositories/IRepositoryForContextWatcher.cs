using System;

namespace Mobile.Domain.Repositories
{
    public interface IRepositoryForContextWatcher
    {
    }

    /// <summary>A repository whose items a context watcher follows.</summary>
    public interface IRepositoryForContextWatcher<T> : IRepositoryForContextWatcher
    {
        Mobile.Domain.Repositories.Collections.IRepositoryItems<T> Items { get; }
    }
}
