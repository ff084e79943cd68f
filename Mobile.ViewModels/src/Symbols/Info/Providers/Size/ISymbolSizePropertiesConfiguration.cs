/*
 * Configuration for size properties: titles for minimum and maximum trade quantity, volume and
 * size, visibility flags for commission, maximum size and lot size, and a UseStakes switch.
 */
namespace Mobile.ViewModels.Symbols.Info.Providers.Size
{
    public interface ISymbolSizePropertiesConfiguration
    {
        string MinimumTradeQuantityTitle { get; }
        string MaximumTradeQuantityTitle { get; }
        string MinimumTradeVolumeTitle { get; }
        string MaximumTradeVolumeTitle { get; }
        string MinimumTradeSizeTitle { get; }
        string MaximumTradeSizeTitle { get; }
        bool IsCommissionVisible { get; }
        bool IsMaximumSizeVisible { get; }
        bool IsLotSizeVisible { get; }
        bool UseStakes { get; }
    }
}
