/*
 * Disposable source of indicator wrappers built from a chart source, the indicator's CLR type,
 * named parameter values and an AlgoContext, with separate root and nested entry points.
 */
using System;
using System.Collections.Generic;
using Mobile.AlgoModel.MarketApi;
using Mobile.AlgoModel.SymbolsApi.Small;

namespace Mobile.AlgoModel.Indicator
{
    public interface ISmallIndicatorWrapperProvider : IDisposable
    {
        ISmallIndicatorWrapper CreateRoot(ISmallChartSource smallChartSource, Type clrIndicatorType, Dictionary<string, object> parameterValues, AlgoContext algoContext);

        ISmallIndicatorWrapper GetNested(ISmallChartSource smallChartSource, Type clrIndicatorType, Dictionary<string, object> parameterValues, AlgoContext algoContext);
    }
}
