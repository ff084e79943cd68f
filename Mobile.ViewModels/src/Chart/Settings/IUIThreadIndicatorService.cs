/*
 * Exposes indicator settings as repository items for use on the UI thread.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.ViewModels.Chart.Settings
{
    public interface IUIThreadIndicatorService
    {
        IRepositoryItems<UIThreadIndicatorSettings> Indicators { get; }
    }
}
