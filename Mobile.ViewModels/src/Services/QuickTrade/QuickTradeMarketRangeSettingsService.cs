/*
 * A read-only view over the quick trade market range memento. Each read goes to the memento, so
 * later changes to it show at once.
 */
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Services.QuickTrade
{
    public class QuickTradeMarketRangeSettingsService : IQuickTradeMarketRangeSettingsService
    {
        /// <summary>
        /// Held by reference and never copied.
        /// </summary>
        private readonly QuickTradeMarketRangeMemento _memento;

        public QuickTradeMarketRangeSettingsService(QuickTradeMarketRangeMemento memento)
        {
            _memento = memento;
        }

        public bool IsEnabled => _memento.IsEnabled;

        public decimal SlippageInPipsDecimal => _memento.SlippageInPipsDecimal;
    }
}
