/*
 * Holds the chart area's pixel width and height and an event for size-change notices. Setting the
 * size raises nothing; callers call RaiseSizeChanged separately with the kind of change. Each
 * dependent gets its own instance.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(ISizeProvider))]
    public class SizeProvider : ISizeProvider
    {
        public virtual double WidthInPixels { get; private set; }
        public virtual double HeightInPixels { get; private set; }
        public event Action<SizeChangeType> SizeChanged;

        public void SetWidthAndHeight(double widthInPixels, double heightInPixels)
        {
            WidthInPixels = widthInPixels;
            HeightInPixels = heightInPixels;
        }

        public void RaiseSizeChanged(SizeChangeType type)
        {
            SizeChanged.Raise(type);
        }
    }
}
