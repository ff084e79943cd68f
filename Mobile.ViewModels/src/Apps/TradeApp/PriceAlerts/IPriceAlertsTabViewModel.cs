/*
 * Declares the price alerts tab, which owns an action button, supplies a title and badge, and
 * wraps a price alerts list view model.
 */
using Core.Binding.Core;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.ActionButton;

namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    public interface IPriceAlertsTabViewModel : ITabViewModel, IActionButtonOwner, ITitleAndBadgeProvider
    {
        IPriceAlertsListViewModel ListViewModel { get; }
    }
}
