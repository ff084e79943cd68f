/*
 * A sortable group of main-thread indicator settings with an id, a height share, a main-group
 * flag, and add and remove operations.
 */
using Mobile.Domain.Repositories.Collections;

namespace Mobile.AlgoModel.Indicators.Settings
{
    public interface IMainThreadIndicatorGroup : ISortOrder
    {
        string Id { get; }

        /// <summary>
        /// Redeclares ISortOrder's getter-only SortOrder with a setter.
        /// </summary>
        new int SortOrder { get; set; }

        decimal HeightPercentage { get; set; }

        bool IsMainGroup { get; }

        IRepositoryItems<IMainThreadIndicatorSettings> Indicators { get; }

        void UpdateSortOrder(int sortOrder);

        void AddIndicator(IMainThreadIndicatorSettings indicator);

        void RemoveIndicator(IMainThreadIndicatorSettings indicator);
    }
}
