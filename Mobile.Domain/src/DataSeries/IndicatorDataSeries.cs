using Core.Tools.Threading;

namespace Mobile.Domain.DataSeries
{
    /// <summary>
    /// The output series of one indicator line, owned by the thread it was made for.
    /// </summary>
    public class IndicatorDataSeries : NumericDataSeries
    {
        public IndicatorDataSeries(string lineType, ThreadKind threadKind)
        {
            LineType = lineType;
            ThreadKind = threadKind;
        }

        public string LineType { get; }

        public ThreadKind ThreadKind { get; }

        public string Name { get; set; }
    }
}
