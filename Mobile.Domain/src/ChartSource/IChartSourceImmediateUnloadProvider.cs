using System;

namespace Mobile.Domain.ChartSource
{
    /// <summary>
    /// A test switch: when set, chart sources are unloaded at once instead of after a delay.
    /// </summary>
    public interface IChartSourceImmediateUnloadProvider
    {
        bool UnloadImmediate { get; set; }

        /// <summary>
        /// Raised when UnloadImmediate changes.
        /// </summary>
        event Action Updated;
    }
}
