/*
 * Works out, on the UI thread, the colour of one bar component's title value. It recalculates when
 * the theme colours change, when the chosen bar changes or when the data series change.
 */
using Core.Tools.System;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
    /// <summary>
    /// Prices of the current bar take the up or down bar colour; tick volume takes its own colour.
    /// </summary>
    public sealed class MarketSnapshotColorUIThreadValueSource : ValueSourcePerDependency<Argb>
    {
        private readonly BarComponent _barComponent;
        private readonly IChartContext _chartContext;
        private readonly IColorConfigurationForCurrentThemeUIThreadProvider _colorConfigurationProvider;

        public MarketSnapshotColorUIThreadValueSource(BarComponent barComponent, IChartContext chartContext,
            IColorConfigurationForCurrentThemeUIThreadProvider colorConfigurationProvider) : base(Core.Tools.Threading.ThreadKind.UI)
        {
            _barComponent = barComponent;
            _chartContext = chartContext;
            _colorConfigurationProvider = colorConfigurationProvider;
            _colorConfigurationProvider.Changed += Invalidate;
            _chartContext.CurrentBarUIThreadService.Changed += Invalidate;
            _chartContext.UIThreadDataManager.AllDataSeriesChanged += Invalidate;
        }

        protected override Argb CalculateValue()
        {
            var configuration = _colorConfigurationProvider.Configuration;
            // The tick volume colour depends on no bar data, so no index is needed.
            if (_barComponent == BarComponent.TickVolume)
                return configuration.TickVolume;

            var dataManager = _chartContext.UIThreadDataManager;
            var count = dataManager.RecordCount;
            // When no bar is chosen the last bar is used. With 100 records and a null Index, the
            // index is 99. With no records it is -1, which falls into the range check below.
            var index = _chartContext.CurrentBarUIThreadService.Index ?? count - 1;
            // An empty series or a stale index beyond the data gets the plain title colour instead
            // of throwing.
            if (index < 0 || index >= count)
                return configuration.PanelTitleForeground;

            // A flat bar counts as up. With open 1.25 and close 1.25 the result is
            // UpBarFillStandard.
            return dataManager.Close[index] >= dataManager.Open[index] ? configuration.UpBarFillStandard : configuration.DownBarFillStandard;
        }

        /// <summary>
        /// The same three handlers added in the constructor are removed before base disposal.
        /// </summary>
        public override void Dispose()
        {
            _colorConfigurationProvider.Changed -= Invalidate;
            _chartContext.CurrentBarUIThreadService.Changed -= Invalidate;
            _chartContext.UIThreadDataManager.AllDataSeriesChanged -= Invalidate;
            base.Dispose();
        }
    }
}
