/*
 * Creates the chart view model for a deal and its closing offsets; the offsets array parameter is
 * named closingLightDeal.
 */
using Core.Tools.Cancellation;
using JetBrains.Annotations;
using Mobile.Domain.Deals;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public interface IClosingDealChartViewModelFactory
    {
        [NotNull] IClosingDealChartViewModel Create([NotNull] IDeal deal, [NotNull] IClosingDealOffset[] closingLightDeal);
    }
}
