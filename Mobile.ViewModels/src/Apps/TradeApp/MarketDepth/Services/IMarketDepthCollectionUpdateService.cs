/*
 * Refreshes a collection of rows that the caller owns, using new ask and bid item lists. The ask
 * list comes before the bid list in the parameters.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services
{
    public interface IMarketDepthCollectionUpdateService
    {
        void RefreshCollectionWithNewData(ObservableCollection<IMarketDepthItemViewModel> marketDepthItemsCollection, List<IMarketDepthItemModel> askMarketDepthItems, List<IMarketDepthItemModel> bidMarketDepthItems);
    }
}
