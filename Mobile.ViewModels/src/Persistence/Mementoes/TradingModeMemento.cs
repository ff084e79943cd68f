/*
 * The value type of the per-asset-class dictionary, holding one trading mode.
 */
using Mobile.ViewModels.Services.AssetClass;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class TradingModeMemento
    {
        public AssetClassTradingMode AssetClassTradingMode { get; set; }
    }
}
