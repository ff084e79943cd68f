/*
 * A read-write view over the quick trade take-profit memento; pips and the enabled flag go
 * straight to it, with no state of its own.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
    public class QuickTradeTakeProfitSettingsService : IQuickTradeTakeProfitSettingsService
    {
        /// <summary>
        /// Shared with whoever supplied the memento.
        /// </summary>
        private readonly QuickTradeTakeProfitMemento _memento;

        public QuickTradeTakeProfitSettingsService(QuickTradeTakeProfitMemento memento)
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
    }
}
