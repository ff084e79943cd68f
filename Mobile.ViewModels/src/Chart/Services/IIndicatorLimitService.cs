/*
 * Checks, against the main-thread indicator service, whether one more indicator, a given indicator
 * by metadata or a new indicator panel may be added. ShowWarning runs asynchronously.
 */
using System.Threading.Tasks;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;

namespace Mobile.ViewModels.Chart.Services
{
    public interface IIndicatorLimitService
    {
        bool CanAddOneMoreIndicator(IMainThreadIndicatorService mainThreadIndicatorService);
        bool CanAddIndicator(IMainThreadIndicatorService mainThreadIndicatorService, IndicatorMetadata metadata);
        bool CanAddIndicatorPanel(IMainThreadIndicatorService mainThreadIndicatorService);
        Task ShowWarning();
    }
}
