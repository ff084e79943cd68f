/*
 * Declares how the add-indicator tree is built. CreateItemViewModel wraps one indicator's metadata
 * with the services and contexts the item needs. CreateGroupViewModel bundles items that already
 * exist under a name, with an initial expanded state.
 */
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorTreeViewModelFactory
    {
        IIndicatorItemViewModelBase CreateItemViewModel(IMainThreadIndicatorService mainThreadIndicatorService, IndicatorMetadata metadata,
            ISymbolContext symbolContext, ICloseScreenService closeScreenService, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext);
        
        /// <summary>
        /// Takes a finished item array, so items must be created before their group.
        /// </summary>
        IAddIndicatorGroupViewModel CreateGroupViewModel(string name, bool isExpanded, IIndicatorItemViewModelBase[] items);
    }
}
