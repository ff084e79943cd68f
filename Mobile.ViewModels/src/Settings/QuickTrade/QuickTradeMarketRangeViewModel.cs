/*
 * Supplies the quick trade market range editor. It reuses the shared market range base with its
 * own memento and validator singleton, always reports itself available, and bounds input from zero
 * up to a fixed whole-number maximum. Each resolution creates a new transient instance.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Persistence.Mementoes;
using Mobile.ViewModels.Settings.QuickTrade.Validation;
using Mobile.ViewModels.Validation;
using System;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    [Export(typeof(IQuickTradeMarketRangeViewModel), kind: InstanceKind.Transient)]
    public class QuickTradeMarketRangeViewModel : MarketRangeViewModelBase, IQuickTradeMarketRangeViewModel
    {
        public QuickTradeMarketRangeViewModel(QuickTradeMarketRangeMemento memento,
                                              IValidationAdapterFactory validationAdapterFactory,
                                              IMobileRelayCommandFactory mobileRelayCommandFactory)
            : base(memento,
                   QuickTradeMarketRangeViewModelValidator.Instance,
                   validationAdapterFactory,
                   mobileRelayCommandFactory)
        {
        }

        public override bool IsAvailable => true;

        /// <summary>
        /// int.MaxValue is 2147483647. Divided by 10^6 that gives 2147.483647, which is truncated
        /// to 2147.
        /// </summary>
        public override decimal MaxValue => decimal.Truncate(new decimal(int.MaxValue) / (decimal)Math.Pow(10, 6));

        public override decimal MinValue => decimal.Zero;
    }
}
