/*
 * A callback that receives the asset class whose trading mode changed.
 */
using Mobile.Domain.Symbols;

namespace Mobile.ViewModels.Services.AssetClass
{
    public interface ITradingModeChangedListener
    {
        void OnTradingModeChanged(IAssetClass assetClass);
    }
}
