/*
 * Pairs the Senkou Span A and Senkou Span B cloud halves under the string id of the indicator
 * instance.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    public interface IIchimokuCloudsViewModel : IDisposable
    {
        IIchimokuCloudsHalfViewModel SenkouSpanAClouds { get; }

        IIchimokuCloudsHalfViewModel SenkouSpanBClouds { get; }

        string IndicatorInstanceId { get; }
    }
}
