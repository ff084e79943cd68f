/*
 * Exposes the crosshair model's price as a value source for one panel and invalidates it on every
 * Updated event of the model. The value is null while the crosshair is inactive or belongs to
 * another panel.
 */
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public class CrosshairPriceValueSource : ValueSource<double?>, IDisposableValueSource<double?>
    {
        private readonly ICrosshairModel _crosshairModel;
        private readonly IPanelContext _panelContext;

        public CrosshairPriceValueSource(ICrosshairModel crosshairModel, IPanelContext panelContext)
        {
            _crosshairModel = crosshairModel;
            _panelContext = panelContext;
            // The subscription stays in place until Dispose removes it.
            _crosshairModel.Updated += Invalidate;
        }

        protected override double? CalculateValue()
        {
            if (!_crosshairModel.IsActive || _panelContext.PanelId != _crosshairModel.PanelId)
                return null;

            return _crosshairModel.Price;
        }

        public void Dispose()
        {
            _crosshairModel.Updated -= Invalidate;
        }
    }
}
