/*
 * Declares two ways to build the indicator catalogue. CreateGroupedViewModels builds group view
 * models and needs the symbol context, close-screen service, indicator service and chart contexts.
 * CreatePlainList takes no arguments and returns bare metadata.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.Chart;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.Context;
using Mobile.ViewModels.Services.Navigation.CloseScreen;

namespace Mobile.ViewModels.Chart.IndicatorList.AddIndicator
{
    public interface IIndicatorCollectionFactory
    {
        IList<IAddIndicatorGroupViewModel> CreateGroupedViewModels(ISymbolContext symbolContext, ICloseScreenService closeScreenService,
            IMainThreadIndicatorService mainThreadIndicatorService, IChartFramePeriodContext chartFramePeriodContext, IChartJsonContext chartJsonContext);

        /// <summary>
        /// Returns metadata rather than view models, so no services or contexts are needed.
        /// </summary>
        IList<IndicatorMetadata> CreatePlainList();
    }
}
