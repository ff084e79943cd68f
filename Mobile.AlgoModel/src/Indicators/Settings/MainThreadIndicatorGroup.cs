/*
 * Represents a main-thread group of indicator settings with an id, sort order and height share.
 * The group keeps each member's `ParentSortOrder` equal to its own `SortOrder`: adding an
 * indicator copies the order, `UpdateSortOrder` pushes it to every member, and removing an
 * indicator resets it to int.MinValue.
 */
using System.Collections.Generic;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.AlgoModel.Indicators.Settings
{
    public class MainThreadIndicatorGroup : IMainThreadIndicatorGroup
    {
        public MainThreadIndicatorGroup(string id, int sortOrder, decimal heightPercentage, bool isMainGroup = false)
        {
            Id = id;
            SortOrder = sortOrder;
            HeightPercentage = heightPercentage;
            MutableIndicators = new RepositoryItemsCollection<IMainThreadIndicatorSettings>(ThreadKind.MainThread);
            IsMainGroup = isMainGroup;
        }

        private RepositoryItemsCollection<IMainThreadIndicatorSettings> MutableIndicators { get; }
        public string Id { get; }
        /// <summary>
        /// Assigning this setter directly does not reach the members; only `UpdateSortOrder` does.
        /// </summary>
        public int SortOrder { get; set; }
        public IRepositoryItems<IMainThreadIndicatorSettings> Indicators => MutableIndicators;
        public decimal HeightPercentage { get; set; }

        public void UpdateSortOrder(int sortOrder)
        {
            SortOrder = sortOrder;
            var indicators = Indicators;
            foreach (var mainThreadIndicatorSettings in indicators) {
                mainThreadIndicatorSettings.UpdateParentSortOrder(sortOrder);
            }
        }

        public bool IsMainGroup { get; }

        public void AddIndicator(IMainThreadIndicatorSettings indicator)
        {
            MutableIndicators.Add(indicator);
            // The indicator takes the group's current order on joining, for example 3 if the
            // group's SortOrder is 3.
            indicator.UpdateParentSortOrder(SortOrder);
        }

        public void RemoveIndicator(IMainThreadIndicatorSettings indicator)
        {
            MutableIndicators.Remove(indicator);
            // A removed indicator's parent order drops to int.MinValue, below any group's order.
            indicator.UpdateParentSortOrder(int.MinValue);
        }
    }
}
