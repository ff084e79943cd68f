using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector
{
    /// <summary>The plants of the parent accounts, with their copy status.</summary>
    public interface IParentAccountsPlantsRepository : IReadyStatusProvider, IDisposable
    {
        IRepositoryItems<Plant> Items { get; }

        /// <summary>Raised when one of the parent accounts changed.</summary>
        event Action AnyAccountUpdated;
    }
}
