using Core.Container.Attributes;

namespace Mobile.AlgoModel.Series
{
    /// <summary>
    /// A one-line indicator's series is named after the indicator; with several lines each series adds
    /// its line type.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IDataSeriesNameProvider))]
    public class DataSeriesNameProvider : IDataSeriesNameProvider
    {
        public string GetDataSeriesName(string lineType, string uniqueIndicatorName, int linesCount)
        {
            return linesCount == 1 ? uniqueIndicatorName : uniqueIndicatorName + " " + lineType;
        }
    }
}
