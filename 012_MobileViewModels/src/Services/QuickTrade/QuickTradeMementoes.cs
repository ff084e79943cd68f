using Mobile.Domain.Persistence;
using Mobile.Domain.Trading.Protection;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Services.QuickTrade
{
    public class QuickTradeServiceMemento : IRootMemento, IStorableMemento
    {
        public bool IsQuickTradeEnabled { get; set; }

        public QuickTradeMode Mode { get; set; }
    }

    public class QuickTradeStopLossMemento : IProtectionViewModelMemento
    {
        public bool IsEnabled { get; set; }

        public decimal Pips { get; set; }

        public OrderTriggerMethod? TriggerMethod { get; set; }

        public bool IsTrailingStopLoss { get; set; }
    }

    public class QuickTradeTakeProfitMemento : IProtectionViewModelMemento
    {
        public bool IsEnabled { get; set; }

        public decimal Pips { get; set; }
    }
}
