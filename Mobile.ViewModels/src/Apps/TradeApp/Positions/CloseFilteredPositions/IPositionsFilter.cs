/*
 * Declares a position filter for the repository's filtering. It uses the same four side and P&L
 * toggles as the close screen, plus a settable list of selected symbol model ids.
 */
using System.Collections.Generic;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trading.Positions;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions      
{
    public interface IPositionsFilter : IRepositoryItemsFilter<IPosition>
    {
        bool IsBuyTradeSideSelected { get; set; }
        bool IsSellTradeSideSelected { get; set; }
        bool IsNetPnLProfitableSelected { get; set; }
        bool IsNetPnLLosingSelected { get; set; }
        IList<long> SelectedSymbolModelIds { get; set; }
    }
}
