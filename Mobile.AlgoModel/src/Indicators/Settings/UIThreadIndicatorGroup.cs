/*
 * Represents the UI-thread counterpart of an indicator group: an id, sort order, height share and
 * a UI-thread collection of indicator settings. Only a height change raises an event; sort-order
 * updates are silent.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.AlgoModel.Indicators.Settings
{
    public class UIThreadIndicatorGroup : IUIThreadIndicatorGroup
    {
        public UIThreadIndicatorGroup(string id, int sortOrder, decimal heightPercentage)
        {
            Id = id;
            SortOrder = sortOrder;
            HeightPercentage = heightPercentage;
            Indicators = new RepositoryItemsCollection<UIThreadIndicatorSettings>(ThreadKind.UIThread);
        }

        public string Id { get; }
        public int SortOrder { get; private set; }
        public IRepositoryItemsCollection<UIThreadIndicatorSettings> Indicators { get; }
        public decimal HeightPercentage { get; private set; }

        public event Action HeightPercentageChanged;

        public void UpdateSortOrder(int sortOrder)
        {
            SortOrder = sortOrder;
        }

        public void UpdateHeightPercentage(decimal heightPercentage)
        {
            HeightPercentage = heightPercentage; 
            // The null-conditional call skips raising when nothing is subscribed.
            HeightPercentageChanged?.Invoke();
        }
    }
}
