/*
 * Joins an item sequence with IDisposable so that its owner can release it.
 */
using System;

namespace Mobile.Domain.Repositories.Collections
{
    public interface IDisposableRepositoryItems<T> : IRepositoryItems<T>, IDisposable
    {
    }
}
