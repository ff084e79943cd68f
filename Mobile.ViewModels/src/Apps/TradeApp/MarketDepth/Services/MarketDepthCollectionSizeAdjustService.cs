/*
 * Grows or shrinks a market depth row collection to a requested length. Construction and every
 * adjustment must happen on the main thread, which the asserts check. New rows come from the item
 * factory for the given symbol and are added at the end. Extra rows are cut from the end and
 * disposed after removal, so the rows that remain keep their positions.
 */
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.MarketDepth;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth.Services
{
  [Export(InstanceKind.Singleton, typeof(IMarketDepthCollectionSizeAdjustService))]
  public class MarketDepthCollectionSizeAdjustService : IMarketDepthCollectionSizeAdjustService
  {
    private readonly IMarketDepthItemViewModelFactory _marketDepthItemViewModelFactory;

    public MarketDepthCollectionSizeAdjustService(IMarketDepthItemViewModelFactory marketDepthItemViewModelFactory)
    {
      ThreadAssert.IsMain();
      _marketDepthItemViewModelFactory = marketDepthItemViewModelFactory;
    }

    public void AdjustCollectionCapacity(ISymbol symbol, ObservableCollection<IMarketDepthItemViewModel> items, int desiredLength)
    {
      ThreadAssert.IsMain();
      int currentLength = items.Count;
      if (currentLength == desiredLength)
        return;
      // A target of zero clears the whole collection at once, disposing every row before it is
      // removed.
      if (desiredLength == 0)
      {
        items.DisposeAll();
        items.Clear();
        return;
      }
      if (currentLength < desiredLength)
      {
        AddMissingItems(symbol, items, desiredLength, currentLength);
        return;
      }
      if (currentLength > desiredLength)
        RemoveUnnecessaryItems(items, desiredLength, currentLength);
    }

    private void AddMissingItems(ISymbol symbol, ObservableCollection<IMarketDepthItemViewModel> items, int desiredLength, int currentLength)
    {
      // For example, going from 3 to 5 rows adds two new rows, at indexes 3 and 4.
      for (int i = 0; i < desiredLength - currentLength; i++)
      {
        IMarketDepthItemViewModel marketDepthItemViewModel = _marketDepthItemViewModelFactory.Create(symbol);
        items.Add(marketDepthItemViewModel);
      }
    }

    private static void RemoveUnnecessaryItems(ObservableCollection<IMarketDepthItemViewModel> items, int desiredLength, int currentLength)
    {
      // For example, going from 5 to 3 rows, Skip(3).Take(2) picks the last two. The query is
      // copied into a list first so it is not enumerated while the collection changes.
      var itemsToRemove = items.Skip(desiredLength)
                               .Take(currentLength - desiredLength)
                               .ToList();
      items.RemoveRange(itemsToRemove);
      // Rows are disposed only after removal, so no disposed row is left in the collection.
      itemsToRemove.DisposeAll();
    }
  }
}
