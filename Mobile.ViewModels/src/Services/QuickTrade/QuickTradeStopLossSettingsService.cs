/*
 * A read-write view over the quick trade stop-loss memento. Every getter reads and every setter
 * writes the memento directly, so there is no separate state and changes show to everyone holding
 * the same memento.
 */
using Mobile.Domain.Trading.Protection;

namespace Mobile.ViewModels.Services.QuickTrade
{
    public class QuickTradeStopLossSettingsService : IQuickTradeStopLossSettingsService
    {
        /// <summary>
        /// The only state here, shared with whoever supplied the memento.
        /// </summary>
        private readonly QuickTradeStopLossMemento _memento;

        public QuickTradeStopLossSettingsService(QuickTradeStopLossMemento memento)
        {
            _memento = memento;
        }

        public decimal Pips
        {
            get => _memento.Pips;
            set => _memento.Pips = value;
        }

        public bool IsEnabled
        {
            get => _memento.IsEnabled;
            set => _memento.IsEnabled = value;
        }

        /// <summary>
        /// Null passes straight through in both directions.
        /// </summary>
        public OrderTriggerMethod? TriggerMethod
        {
            get => _memento.TriggerMethod;
            set => _memento.TriggerMethod = value;
        }

        public bool IsTrailingStopLoss
        {
            get => _memento.IsTrailingStopLoss;
            set => _memento.IsTrailingStopLoss = value;
        }
    }
}
