/*
 * Panel width and height in pixels, plus an event that passes the SizeChangeType of each change.
 */
using System;

namespace Mobile.ViewModels.Chart.Panels
{
    public interface ISizeProvider
    {
        double WidthInPixels { get; }
        double HeightInPixels { get; }

        event Action<SizeChangeType> SizeChanged;
    }
}
