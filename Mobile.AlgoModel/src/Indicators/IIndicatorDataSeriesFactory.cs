/*
 * Builds the data series for one indicator line from line and indicator metadata, a unique
 * indicator name and a thread kind.
 */
using Core.Tools.Threading;
using Mobile.AlgoModel.Metadata;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.Indicators
{
    public interface IIndicatorDataSeriesFactory
    {
        IndicatorDataSeries Create(LineMetadata lineMetadata, IIndicatorMetadata indicatorMetadata, string uniqueIndicatorName, ThreadKind threadKind);
    }
}
