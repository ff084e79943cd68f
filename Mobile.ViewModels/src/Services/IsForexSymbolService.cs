/*
 * Treats a symbol as forex exactly when both its base and quote assets have the Currency asset
 * type.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Services
{
  [Export(typeof(IIsForexSymbolService))]
  public class IsForexSymbolService : IIsForexSymbolService
  {
    public bool IsForexSymbol(ISymbol symbol)
    {
      return symbol.BaseAsset.AssetType == AssetType.Currency && symbol.QuoteAsset.AssetType == AssetType.Currency;
    }
  }
}
