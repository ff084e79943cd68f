/*
 * One cloud half bounded by a top line and a low line, with an event raised when all values
 * change.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku
{
    public interface IIchimokuCloudsHalfViewModel : IDisposable
    {
        IIndicatorLineViewModel TopLine { get; }
        IIndicatorLineViewModel LowLine { get; }

        event EventHandler AllValueChanged;
    }
}
