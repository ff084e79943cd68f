/*
 * Contract for holding, validating, persisting and reloading the desired trader account id, plus
 * an event that asks for a storage state check.
 */
using System;
using Core.Container.Attributes;

namespace Mobile.Infrastructure.Server.Account
{
    public interface IDesiredAccountStorage
    {
        long? DesiredPellaroTraderAccountId { get; }

        void SetDesiredPellaroTraderAccountId(long pellaroTraderAccountId);

        void RequestStorageCheck();

        void Reset();
        void TryReloadFromDisk();
        void PersistDesiredAccount();

        event Action StorageStateCheckRequested;
    }
}
