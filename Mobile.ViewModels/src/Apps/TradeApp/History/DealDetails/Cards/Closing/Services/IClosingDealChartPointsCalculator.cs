/*
 * Turns a deal and its closing offsets into chart points and returns a non-null list.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using Mobile.Domain.Deals;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing.Services
{
    public interface IClosingDealChartPointsCalculator
    {
        [NotNull] List<IClosingDealChartPointViewModel> Calculate(IDeal deal, IClosingDealOffset[] closingDealOffsets);
    }
}
