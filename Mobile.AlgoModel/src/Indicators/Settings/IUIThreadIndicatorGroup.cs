/*
 * UI-thread view of an indicator group: id, sort order, height percentage and its settings
 * collection, with a height change event and update methods.
 */
using System;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.AlgoModel.Indicators.Settings
{
    public interface IUIThreadIndicatorGroup
    {
        string Id { get; }

        int SortOrder { get; }

        decimal HeightPercentage { get; }

        IRepositoryItemsCollection<UIThreadIndicatorSettings> Indicators { get; }

        event Action HeightPercentageChanged;

        void UpdateSortOrder(int sortOrder);

        void UpdateHeightPercentage(decimal heightPercentage);
    }
}
