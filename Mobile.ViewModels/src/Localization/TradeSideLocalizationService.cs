/*
 * Maps a trade side to its localized Buy or Sell label, with an upper-cased variant built from the
 * same mapping.
 */
using System;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization;

[Core.Container.Attributes.Export(typeof(ITradeSideLocalizationService))]
public class TradeSideLocalizationService : ITradeSideLocalizationService
{
    string ITradeSideLocalizationService.ToLocalizedString(TradeSide tradeSide) => ToLocalizedString(tradeSide);

    /// <summary>
    /// ToUpper without arguments uses the current culture, so the casing follows the device locale.
    /// </summary>
    public string ToLocalizedStringUpper(TradeSide tradeSide) => ToLocalizedString(tradeSide).ToUpper();
    
    /// <summary>
    /// Being static, it can be called without an instance. Any value other than Buy or Sell, such
    /// as an unnamed cast enum value, throws ArgumentOutOfRangeException instead of returning a
    /// label.
    /// </summary>
    public static string ToLocalizedString(TradeSide tradeSide)
    {
        switch (tradeSide)
        {
            case TradeSide.Buy: return MobileStrings.Buy;
            case TradeSide.Sell: return MobileStrings.Sell;
            default: throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, $"Unexpected TradeSide: {tradeSide}");
        }
    }
}
