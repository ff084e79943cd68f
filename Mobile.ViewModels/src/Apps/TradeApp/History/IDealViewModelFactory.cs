/*
 * Wraps a non-null closing light deal in a deal row view model.
 */
using JetBrains.Annotations;
using Mobile.Domain.Deals;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
    public interface IDealViewModelFactory
    {
        IDealViewModel Create([NotNull] IClosingLightDeal closingLightDeal);
    }
}
