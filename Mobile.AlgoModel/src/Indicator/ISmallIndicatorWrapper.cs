/*
 * Disposable holder of one indicator instance and its chart source, with separate Initialize and
 * Calculate steps.
 */
using System;
using Mobile.AlgoModel.MarketApi;

namespace Mobile.AlgoModel.Indicator
{
    public interface ISmallIndicatorWrapper : IDisposable
    {
        ISmallChartSource ChartSource { get; }

        Mobile.Indicators.Interfaces.Indicator Indicator { get; }

        void Initialize();

        void Calculate();
    }
}
