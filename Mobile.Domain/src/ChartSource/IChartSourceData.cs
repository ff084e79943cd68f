using System;

namespace Mobile.Domain.ChartSource
{
    public interface IChartSourceData
    {
        int Count { get; }

        /// <summary>Puts older data of the same kind in front of the data held.</summary>
        void InsertOlder(IChartSourceData older);
    }
}
