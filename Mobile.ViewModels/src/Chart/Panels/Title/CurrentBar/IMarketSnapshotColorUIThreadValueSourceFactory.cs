/*
 * Creates a per-dependency Argb value source that gives the colour for one bar component of the
 * chart.
 */
using Core.Tools.System;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
    public interface IMarketSnapshotColorUIThreadValueSourceFactory
    {
        IValueSourcePerDependency<Argb> Create(BarComponent barComponent, IChartContext chartContext);
    }
}
