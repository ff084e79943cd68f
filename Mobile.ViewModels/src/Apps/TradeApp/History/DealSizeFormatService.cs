/*
 * Turns a deal size into display text in three forms: the full size with its unit, the size
 * without a unit, or the unit alone. A null size shows as a dash in the first two forms and as an
 * empty string for the unit. The unit is chosen from the trading mode of the symbol's asset class.
 */
using Core.Container.Attributes;
using Mobile.Domain.Sizes;
using Mobile.Domain.Symbols;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Instrumentation.Formatting;
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
  [Export(InstanceKind.Singleton, typeof(IDealSizeFormatService))]
  public class DealSizeFormatService : IDealSizeFormatService
  {
    private readonly IAssetClassSettingsService _assetClassSettingsService;
    private readonly ISizeFormatter _sizeFormatter;

    public DealSizeFormatService(ISizeFormatter sizeFormatter, IAssetClassSettingsService assetClassSettingsService)
    {
      _sizeFormatter = sizeFormatter;
      _assetClassSettingsService = assetClassSettingsService;
    }

    public string FormatSize(Size size, ISymbol symbol)
    {
      return size != null ? _sizeFormatter.FormatWithLongVolume(size, symbol) : MobileStrings.Dash;
    }

    public string FormatSizeWithoutUnit(Size size, ISymbol symbol)
    {
      return size != null ? _sizeFormatter.FormatWithLongVolumeWithoutPostfix(size, symbol) : MobileStrings.Dash;
    }

    public string FormatSizeUnit(Size size, ISymbol symbol)
    {
      if (size == null)
        return string.Empty;
      // Lots and stakes use fixed localized words, while units mode uses the symbol's own
      // measurement unit name. Any other mode throws.
      return _assetClassSettingsService.GetSettings(symbol.AssetClass).TradingMode switch
      {
          AssetClassTradingMode.Lots => MobileStrings.LotsInPlural,
          AssetClassTradingMode.FakeSpreadBetting => MobileStrings.Stakes,
          AssetClassTradingMode.Units => SymbolNameTranslator.Translate(symbol.MeasurementUnits, false),
          _ => throw new System.ArgumentOutOfRangeException()
      };
    }
  }
}
