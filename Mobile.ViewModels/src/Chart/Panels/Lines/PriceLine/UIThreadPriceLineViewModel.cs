/*
 * Exposes a nullable price value source as a bindable Price and raises PropertyChanged for it on
 * every invalidation of the source. Line colours come from the panel's chart context.
 */
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Lines.PriceLine
{
    /// <summary>
    /// A horizontal line at the price of a UI-thread source; it redraws whenever the source changes.
    /// </summary>
    public sealed class UIThreadPriceLineViewModel : ViewModel, IUIThreadPriceLineViewModel
    {
        private readonly IValueSource<double?> _priceValueSource;

        public UIThreadPriceLineViewModel(IValueSource<double?> priceValueSource, IPanelContext panelContext)
        {
            _priceValueSource = priceValueSource;
            PanelContext = panelContext;
            _priceValueSource.Invalidated += OnPriceInvalidated;
        }

        /// <summary>
        /// This is read from the source on every get, so it is null whenever the source has no
        /// value.
        /// </summary>
        public double? Price => _priceValueSource.Value;

        public IPanelContext PanelContext { get; }

        public IChartColorsForUIThreadViewModel ColorsViewModel => PanelContext.ChartContext.ColorsViewModel;

        private void OnPriceInvalidated()
        {
            RaisePropertyChanged(nameof(Price));
        }

        /// <summary>
        /// Only the subscription is removed here. The source itself is not disposed and stays with
        /// whoever supplied it.
        /// </summary>
        public void Dispose()
        {
            _priceValueSource.Invalidated -= OnPriceInvalidated;
        }
    }
}
