/*
 * Disposable contract that declares no members beyond IDisposable.
 */
using System;

namespace Mobile.Infrastructure.Account
{
    public interface IBalanceSyncService : IDisposable
    {
    }
}
