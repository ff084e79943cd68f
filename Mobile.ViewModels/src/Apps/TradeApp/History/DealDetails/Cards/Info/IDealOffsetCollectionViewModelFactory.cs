/*
 * Builds a titled offset collection view model from a read-only collection of offsets.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Deals;
using Mobile.ViewModels.DealDetails.Info;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Info
{
    public interface IDealOffsetCollectionViewModelFactory
    {
        IDealOffsetCollectionViewModel Create(string title, IReadOnlyCollection<IOffset> offsets);
    }
}
