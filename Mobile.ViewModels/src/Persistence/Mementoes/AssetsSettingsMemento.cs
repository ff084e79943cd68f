using System.Collections.Generic;
using Mobile.Domain.Persistence;

namespace Mobile.ViewModels.Persistence.Mementoes
{
    public class AssetsSettingsMemento : IRootMemento, IStorableMemento
    {
        /// <summary>
        /// Trading mode chosen per asset class id.
        /// </summary>
        public Dictionary<long, TradingModeMemento> AssetClasses { get; set; } = new Dictionary<long, TradingModeMemento>();
    }
}
