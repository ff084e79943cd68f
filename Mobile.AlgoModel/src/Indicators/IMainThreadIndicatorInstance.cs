/*
 * Disposable indicator instance that exposes its output data series and accepts new parameter
 * values keyed by name.
 */
using System;
using System.Collections.Generic;
using Mobile.Domain.DataSeries;

namespace Mobile.AlgoModel.Indicators
{
    public interface IMainThreadIndicatorInstance : IDisposable
    {
        IList<IndicatorDataSeries> DataSeries { get; }

        void ModifyParameters(IReadOnlyDictionary<string, object> parameterValues);
    }
}
