/*
 * Per-symbol price alerts tab that also listens for current culture changes.
 */
using Mobile.Domain.Localization;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface ISymbolPriceAlertsTabViewModel : IPriceAlertsTabViewModel, ICurrentCultureChangedListener
    {
    }
}
