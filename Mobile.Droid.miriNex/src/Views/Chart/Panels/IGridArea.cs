using System;
using Android.Content;
using Android.Views;
using Mobile.Droid.miriNex.Views.Chart.Scroll;

namespace Mobile.Droid.miriNex.Views.Chart.Panels
{
    /// <summary>The part of a chart panel the series are drawn in, where the touches for scrolling come from.</summary>
    public interface IGridArea
    {
        Context Context { get; }

        ChartEdgeEffect EdgeEffect { get; }

        event EventHandler<View.TouchEventArgs> Touch;
    }
}
