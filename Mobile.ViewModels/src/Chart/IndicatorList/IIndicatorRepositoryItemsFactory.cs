/*
 * Declares a factory that wraps repository items of main-thread indicator groups into indicator
 * repository items.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.IndicatorList
{
    public interface IIndicatorRepositoryItemsFactory
    {
        IIndicatorRepositoryItems Create(IRepositoryItems<IMainThreadIndicatorGroup> indicatorGroups);
    }
}
