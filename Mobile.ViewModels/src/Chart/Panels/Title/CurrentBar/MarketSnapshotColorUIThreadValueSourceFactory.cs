/*
 * Creates Argb value sources that give the colour of one bar component of the market snapshot.
 * Each value source is tied to the chart context passed in.
 */
using Core.Container.Attributes;
using Core.Tools.System;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
    [Export(InstanceKind.PerDependency, typeof(IMarketSnapshotColorUIThreadValueSourceFactory))]
    public class MarketSnapshotColorUIThreadValueSourceFactory : IMarketSnapshotColorUIThreadValueSourceFactory
    {
        /// <summary>
        /// One theme colour provider is injected into the factory and shared by every value source
        /// it creates.
        /// </summary>
        private readonly IColorConfigurationForCurrentThemeUIThreadProvider _colorConfigurationForCurrentThemeUIThreadProvider;

        public MarketSnapshotColorUIThreadValueSourceFactory(IColorConfigurationForCurrentThemeUIThreadProvider colorConfigurationForCurrentThemeUIThreadProvider)
        {
            _colorConfigurationForCurrentThemeUIThreadProvider = colorConfigurationForCurrentThemeUIThreadProvider;
        }

        public IValueSourcePerDependency<Argb> Create(BarComponent barComponent, IChartContext chartContext)
        {
            // Each call returns a new value source, so separate bar components or charts never
            // share one.
            return new MarketSnapshotColorUIThreadValueSource(barComponent, chartContext, _colorConfigurationForCurrentThemeUIThreadProvider);
        }
    }
}
