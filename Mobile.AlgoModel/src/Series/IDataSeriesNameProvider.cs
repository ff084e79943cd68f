/*
 * Declares how a data series name is built from indicator line details.
 */
namespace Mobile.AlgoModel.Series
{
    public interface IDataSeriesNameProvider
    {
        string GetDataSeriesName(string lineType, string uniqueIndicatorName, int linesCount);
    }
}
