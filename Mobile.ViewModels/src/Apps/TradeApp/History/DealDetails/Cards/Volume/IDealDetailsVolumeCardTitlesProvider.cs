/*
 * Supplies the volume card's four size titles (requested, opening, filled and closing), each
 * chosen by the asset class trading mode.
 */
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Volume
{
    public interface IDealDetailsVolumeCardTitlesProvider
    {
        string GetRequestedSizeTitle(AssetClassTradingMode tradingMode);
        string GetOpeningSizeTitle(AssetClassTradingMode tradingMode);
        string GetFilledSizeTitle(AssetClassTradingMode tradingMode);
        string GetClosingSizeTitle(AssetClassTradingMode tradingMode);
    }
}
