/*
 * One indicator as the UI thread sees it. It exposes the panel context, Y transformation,
 * settings, line styles, data series and parameter values, and none of these has a setter.
 * SortOrderChanged passes the instance itself, so a single handler can tell apart many instances.
 */
using System;
using System.Collections.Generic;
using Mobile.AlgoModel.Indicators.LineStyles;
using Mobile.AlgoModel.Indicators.Parameters;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.Domain.DataSeries;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Indicators
{
    public interface IUIThreadIndicatorInstance : IDisposable
    {
        IPanelContext PanelContext { get; }
        IIndicatorYTransformation YTransformation { get; }
        IUIThreadIndicatorSettings Settings { get; }
        IUIThreadReadOnlyLineStyles Lines { get; }
        IEnumerable<IndicatorDataSeries> DataSeries { get; }
        IUIThreadReadOnlyParameterValues ParameterValues { get; }

        event Action<IUIThreadIndicatorInstance> SortOrderChanged;
    }
}
