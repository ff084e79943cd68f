/*
 * Writes ask and bid depth levels into the existing rows by index, without adding or removing
 * rows. Row i shows the i-th ask and the i-th bid. When one side has fewer levels than there are
 * rows, that side's part is hidden in the later rows. Each level also gets its volume relative to
 * the largest volume on its own side.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services
{
  [Export(InstanceKind.Singleton, typeof(IMarketDepthCollectionUpdateService))]
  public sealed class MarketDepthCollectionUpdateService : IMarketDepthCollectionUpdateService
  {
    public void RefreshCollectionWithNewData(ObservableCollection<IMarketDepthItemViewModel> marketDepthItemsCollection,
                                             List<IMarketDepthItemModel> askMarketDepthItems,
                                             List<IMarketDepthItemModel> bidMarketDepthItems)
    {
      decimal maxAskVolume = GetMaxVolume(askMarketDepthItems);
      decimal maxBidVolume = GetMaxVolume(bidMarketDepthItems);
      for (int i = 0; i < marketDepthItemsCollection.Count; i++)
      {
        IMarketDepthItemViewModel marketDepthItemViewModel = marketDepthItemsCollection[i];
        UpdateDataOrHide(marketDepthItemViewModel.AskViewModel, askMarketDepthItems, i, maxAskVolume);
        UpdateDataOrHide(marketDepthItemViewModel.BidViewModel, bidMarketDepthItems, i, maxBidVolume);
      }
    }

    private static void UpdateDataOrHide(IMarketDepthItemPartViewModel itemPartToRefresh, IReadOnlyList<IMarketDepthItemModel> items, int itemIndex, decimal maxVolume)
    {
      if (items.Count > itemIndex)
      {
        IMarketDepthItemModel item = items[itemIndex];
        // For example, with a maximum of 200, a level of 50 gets 0.25. A zero maximum gives 0
        // instead of dividing by zero.
        decimal relativeVolumeToSet = maxVolume != 0m ? item.Volume / maxVolume : 0;
        itemPartToRefresh.Update(item.Price, item.Volume, relativeVolumeToSet);
      }
      else
      {
        itemPartToRefresh.Hide();
      }
    }

    private static decimal GetMaxVolume(IReadOnlyCollection<IMarketDepthItemModel> marketDepthItems)
    {
      // An empty side yields 0, because Max throws on an empty sequence.
      return marketDepthItems.Count != 0 ? marketDepthItems.Max(model => model.Volume) : 0m;
    }
  }
}
