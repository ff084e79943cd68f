using Core.Mapper.Configuration;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    /// <summary>The stored market range (on or off) and its slippage in pips; the quick trade memento derives from it and is stored by it.</summary>
    public class MarketRangeViewModelMementoMap : ClassMap<MarketRangeViewModelMemento>
    {
        public MarketRangeViewModelMementoMap()
        {
            Map("IsEnabled", m => m.IsEnabled, (m, v) => m.IsEnabled = v);
            Map("SlippageInPipsDecimal", m => m.SlippageInPipsDecimal, (m, v) => m.SlippageInPipsDecimal = v);
        }
    }
}
