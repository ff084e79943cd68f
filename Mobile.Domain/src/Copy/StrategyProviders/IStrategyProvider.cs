using System;
using Mobile.Domain.Repositories;

namespace Mobile.Domain.Copy.StrategyProviders
{
    public interface IStrategyProvider : IRepositoryItemWithId
    {
        string Name { get; }

        StrategyProviderStatus Status { get; }

        /// <summary>Null for a provider known only by id and name (a deleted one).</summary>
        IStrategyProviderDetails Details { get; }

        bool IsFavorite { get; set; }

        InviteLinkParameters InviteLinkParameters { get; set; }

        event Action IsFavoriteChanged;

        /// <summary>Takes name, status and details of a newer copy of the same provider.</summary>
        void Update(IStrategyProvider strategyProvider);

        /// <summary>Marks the provider deleted on the server; holders see it through Updated.</summary>
        void SetDeletedStatus();
    }
}
