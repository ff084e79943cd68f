/*
 * Carries what MobileBigIndicatorController needs: symbol, period, metadata and parameter values
 * for the small controller, the bar source, and the output series that results are matched to by
 * LineType.
 */
using System.Collections.Generic;
using Mobile.AlgoModel.DataManager;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.Controllers.Indicators
{
    public sealed record MobileBigIndicatorControllerParameters(
        string SymbolName,
        ChartFramePeriod ChartFramePeriod,
        IIndicatorMetadata IndicatorMetadata,
        IMainThreadDataManager DataManager,
        Dictionary<string, object> ParameterValues,
        IList<IndicatorDataSeries> DataSeries);
}
