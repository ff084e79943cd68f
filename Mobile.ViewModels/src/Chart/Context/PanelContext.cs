/*
 * Holds the per-panel state that sits alongside the shared chart context: an id, a scale-precision
 * source, a price formatter and the vertical price transformation. Assigning YTransformation
 * stores the value and notifies price-transformation listeners only when pixel-per-price or the
 * top price actually differ.
 */
using Mobile.AlgoModel.Indicators.Settings;
using Core.Tools.Performance;
using Mobile.Domain.Application.Events;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Services;
using Mobile.Domain.TestInstrumentation;

namespace Mobile.ViewModels.Chart.Context
{
    public class PanelContext : MemoryTrackingObject, IPanelContext
    {
        private readonly Event<IPriceTransformationChangedListener> _priceTransformationChangedEvent;
        /// <summary>
        /// Starting from the default transformation means the setter's comparison always has a
        /// current value to read, even on the first assignment.
        /// </summary>
        private IYTransformation _yTransformation = Mobile.ViewModels.Chart.YTransformation.Default();

        public PanelContext(
            string panelId,
            IChartContext chartContext,
            IScalePrecisionValueSource scalePrecisionValueSource,
            IPriceFormattingService priceFormattingService)
        {
            PanelId = panelId;
            ChartContext = chartContext;
            ScalePrecisionValueSource = scalePrecisionValueSource;
            PriceFormattingService = priceFormattingService;
            _priceTransformationChangedEvent = new Event<IPriceTransformationChangedListener>(Core.Tools.Threading.ThreadKind.UI);
        }

        public string PanelId { get; }

        public IChartContext ChartContext { get; }

        public IScalePrecisionValueSource ScalePrecisionValueSource { get; }

        public IPriceFormattingService PriceFormattingService { get; }

        public IYTransformation YTransformation
        {
            get { return _yTransformation; }
            set
            {
                using (SystemTrace.Measure())
                {
                    // Only PixelPrice and PriceOnTop are compared. A new instance with both equal
                    // is discarded and the old instance stays stored. For example, old (2.0, 105)
                    // and new (2.0, 105) raises nothing, while new (2.0, 106) replaces the value
                    // and fires.
                    if (value.PixelPrice == _yTransformation.PixelPrice && value.PriceOnTop == _yTransformation.PriceOnTop)
                    {
                        return;
                    }

                    _yTransformation = value;
                    RaiseYTransformationChanged();
                }
            }
        }

        public IEvent<IPriceTransformationChangedListener> PriceTransformationChangedEvent => _priceTransformationChangedEvent;

        private void RaiseYTransformationChanged()
        {
            using (SystemTrace.Measure())
            {
                _priceTransformationChangedEvent.ForEachListener(l => l.OnYTransformationChanged());
            }
        }
    }
}
