/*
 * Shows one bar component as formatted title text together with its colour. Both are read live
 * from the chart's UI-thread data manager on every get. The view model creates and owns its colour
 * source through the factory. It raises PropertyChanged for DisplayValue and Argb when the chosen
 * bar, the data series or the panel's scale precision change, and for Argb alone when the colour
 * source invalidates. Dispose undoes every subscription and disposes the colour source.
 */
using Core.Tools.System;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Title.CurrentBar;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    /// <summary>
    /// One value (open, high, low, close or tick volume) of the current bar, or of the last bar when
    /// no bar is chosen.
    /// </summary>
    public sealed class MarketSnapshotValueUIThreadViewModel : ViewModel, IMarketSnapshotValueUIThreadViewModel
    {
        private readonly BarComponent _barComponent;
        private readonly IPanelContext _panelContext;
        private readonly IValueSourcePerDependency<Argb> _colorValueSource;

        public MarketSnapshotValueUIThreadViewModel(BarComponent barComponent, IPanelContext panelContext,
            IMarketSnapshotColorUIThreadValueSourceFactory colorValueSourceFactory)
        {
            _barComponent = barComponent;
            _panelContext = panelContext;
            // This colour source is made per instance, which is why Dispose disposes it.
            _colorValueSource = colorValueSourceFactory.Create(barComponent, panelContext.ChartContext);
            _colorValueSource.Invalidated += OnColorInvalidated;
            _panelContext.ChartContext.CurrentBarUIThreadService.Changed += RaiseDisplayValueChanged;
            _panelContext.ChartContext.UIThreadDataManager.AllDataSeriesChanged += RaiseDisplayValueChanged;
            // A precision change alters only the formatted text, but the same handler also raises
            // Argb.
            _panelContext.ScalePrecisionValueSource.Invalidated += RaiseDisplayValueChanged;
        }

        public Argb Argb => _colorValueSource.Value;

        /// <summary>
        /// Always true: even with no data the value stays visible and shows as empty text.
        /// </summary>
        public bool IsVisible => true;

        public string DisplayValue
        {
            get
            {
                var dataManager = _panelContext.ChartContext.UIThreadDataManager;
                var count = dataManager.RecordCount;
                // This uses the same index rule as the colour source, so the text and the colour
                // describe the same bar. With 50 records and no chosen bar, both read index 49.
                var index = _panelContext.ChartContext.CurrentBarUIThreadService.Index ?? count - 1;
                if (index < 0 || index >= count)
                    return string.Empty;

                double value;
                switch (_barComponent)
                {
                    case BarComponent.Open:
                        value = dataManager.Open[index];
                        break;
                    case BarComponent.High:
                        value = dataManager.High[index];
                        break;
                    case BarComponent.Low:
                        value = dataManager.Low[index];
                        break;
                    case BarComponent.Close:
                        value = dataManager.Close[index];
                        break;
                    default:
                        // Every component other than the four prices, TickVolume included, reads
                        // the tick volume series.
                        value = dataManager.TickVolume[index];
                        break;
                }

                // The component travels with the value, so the formatter can format volume
                // differently from prices.
                return _panelContext.PriceFormattingService.Format(value, _barComponent);
            }
        }

        private void OnColorInvalidated()
        {
            RaisePropertyChanged(nameof(Argb));
        }

        private void RaiseDisplayValueChanged()
        {
            RaisePropertyChanged(nameof(DisplayValue));
            // The colour depends on the same bar, so it is raised too. The colour source also
            // listens to these events, so Argb can be raised twice for one change.
            RaisePropertyChanged(nameof(Argb));
        }

        public void Dispose()
        {
            // The handler is removed before disposal so that a late invalidation cannot reach this
            // view model.
            _colorValueSource.Invalidated -= OnColorInvalidated;
            _colorValueSource.Dispose();
            _panelContext.ChartContext.CurrentBarUIThreadService.Changed -= RaiseDisplayValueChanged;
            _panelContext.ChartContext.UIThreadDataManager.AllDataSeriesChanged -= RaiseDisplayValueChanged;
            _panelContext.ScalePrecisionValueSource.Invalidated -= RaiseDisplayValueChanged;
        }
    }
}
