/*
 * Creates SynchronizeIndicatorParameterValuesUIThreadService objects behind an interface, so
 * callers depend on the interface rather than on the constructor. The two Execute overloads differ
 * only in the start index: one passes a nullable startIndex, and the other calls the constructor
 * that takes none. Both pass chart data, input indicator, the handler that receives values as a
 * ReverseEnumerable<double>, and an optional guard, without checks.
 */
using System;
using Mobile.AlgoModel.Indicators.Parameters.Input.DataSources;
using Mobile.Domain.ChartData;
using Mobile.Domain.Collections.Iterables.Reverse;

namespace Mobile.AlgoModel.Indicators
{
    /// <summary>
    /// The guard defaults to null here, and callers going through the interface get this default,
    /// since C# takes default values from the static type of the call.
    /// </summary>
    public interface ISynchronizeIndicatorParameterValuesUIThreadServiceFactory
    {
        SynchronizeIndicatorParameterValuesUIThreadService Execute
            (IChartData chartData
            , IInputIndicator input
            , int? startIndex
            , Action<ReverseEnumerable<double>> handler
            , IIndicatorCalculateGuard guard = null);

        SynchronizeIndicatorParameterValuesUIThreadService Execute
            (IChartData chartData
            , IInputIndicator input
            , Action<ReverseEnumerable<double>> handler
            , IIndicatorCalculateGuard guard = null);
    }

    public class SynchronizeIndicatorParameterValuesUIThreadServiceFactory : ISynchronizeIndicatorParameterValuesUIThreadServiceFactory
    {
        /// <summary>
        /// startIndex may be null; it goes to the constructor unchanged, and the constructor
        /// decides what null means.
        /// </summary>
        public SynchronizeIndicatorParameterValuesUIThreadService Execute
            (IChartData chartData
            , IInputIndicator input
            , int? startIndex
            , Action<ReverseEnumerable<double>> handler
            , IIndicatorCalculateGuard guard = null)
        {
            var result = new SynchronizeIndicatorParameterValuesUIThreadService(chartData, input, startIndex, handler, guard);

            return result;
        }

        /// <summary>
        /// Calls the constructor overload without a start index, not the other overload with null.
        /// </summary>
        public SynchronizeIndicatorParameterValuesUIThreadService Execute
            (IChartData chartData
            , IInputIndicator input
            , Action<ReverseEnumerable<double>> handler
            , IIndicatorCalculateGuard guard = null)
        {
            var result = new SynchronizeIndicatorParameterValuesUIThreadService(chartData, input, handler, guard);

            return result;
        }
    }
}
