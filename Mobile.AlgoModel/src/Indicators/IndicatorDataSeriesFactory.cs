/*
 * Builds the data series for one indicator line. The series type comes from the line's Type and
 * runs on the given thread kind. Its name comes from the name provider, given the line type, the
 * unique indicator name and the number of lines the whole indicator declares. It is exported as a
 * single instance.
 */
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.AlgoModel.Metadata;
using Mobile.AlgoModel.Series;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.Indicators
{
    [Export(InstanceKind.SingleInstance, typeof(IIndicatorDataSeriesFactory))]
    public class IndicatorDataSeriesFactory : IIndicatorDataSeriesFactory
    {
        private readonly IDataSeriesNameProvider _dataSeriesNameProvider;

        public IndicatorDataSeriesFactory(IDataSeriesNameProvider dataSeriesNameProvider)
        {
            _dataSeriesNameProvider = dataSeriesNameProvider;
        }

        public IndicatorDataSeries Create(LineMetadata lineMetadata, IIndicatorMetadata indicatorMetadata, string uniqueIndicatorName, ThreadKind threadKind)
        {
            var indicatorDataSeries = new IndicatorDataSeries(lineMetadata.Type, threadKind)
            {
                Name = GetDataSeriesName(lineMetadata.Type, indicatorMetadata, uniqueIndicatorName)
            };

            return indicatorDataSeries;
        }

        private string GetDataSeriesName(string lineType, IIndicatorMetadata indicatorMetadata, string uniqueIndicatorName)
        {
            // Counts all lines of the indicator, not this line's position among them.
            var linesCount = indicatorMetadata.Lines.Count();

            return _dataSeriesNameProvider.GetDataSeriesName(lineType, uniqueIndicatorName, linesCount);
        }
    }
}
