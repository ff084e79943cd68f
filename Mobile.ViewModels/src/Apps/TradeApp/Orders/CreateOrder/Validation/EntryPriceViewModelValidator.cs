/*
 * Validates the price of an entry price editor against the current symbol and trade side. The rule
 * calls the shared entry price validator, and the view model's pending order type is part of that
 * check. Quote ticks, symbol changes and side changes all call RaiseRulesChanged, so the result is
 * recomputed without the user editing the price. The instance is transient, so each editor gets
 * its own subscriptions, which Dispose removes.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.Domain.Traders;

using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation
{
    /// <summary>
    /// Checks the entry price editor of one symbol and trade side; the rule re-runs on quotes, a
    /// new symbol or a side switch, so a price the market crossed shows its error at once.
    /// </summary>
    [Export(InstanceKind.Transient, typeof(IEntryPriceViewModelValidator))]
    public class EntryPriceViewModelValidator : MobileValidatorBase<IEntryPriceViewModel>, IEntryPriceViewModelValidator
    {
        private readonly ISymbolContext _symbolContext;
        private readonly Mobile.Domain.Context.IContext<TradeSide> _tradeSideContext;
        private readonly IEntryPriceValidator _entryPriceValidator;

        public EntryPriceViewModelValidator(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext,
            IEntryPriceValidator entryPriceValidator)
        {
            _symbolContext = symbolContext;
            _tradeSideContext = tradeSideContext;
            _entryPriceValidator = entryPriceValidator;

            AddRule(nameof(IEntryPriceViewModel.Price), ValidatePrice);
            // Registering the order type as dependent re-runs the price rule when the user
            // switches between limit, stop and the other types.
            AddDependentProperty(nameof(IEntryPriceViewModel.PendingOrderType));

            _symbolContext.QuotesChanged += OnQuotesChanged;
            _symbolContext.ValueChanged += RaiseRulesChanged;
            _tradeSideContext.ValueChanged += RaiseRulesChanged;
        }

        /// <summary>
        /// The quote type is ignored: a bid tick and an ask tick both re-run every rule.
        /// </summary>
        private void OnQuotesChanged(QuoteType quoteType)
        {
            RaiseRulesChanged();
        }

        private string ValidatePrice(IEntryPriceViewModel viewModel)
        {
            var symbol = _symbolContext.Value;
            // With no symbol there are no quotes to compare against, so the price is accepted
            // until a symbol arrives.
            return symbol == null
                ? NoError
                : _entryPriceValidator.GetErrorOrNull(symbol, _tradeSideContext.Value, viewModel.PendingOrderType, viewModel.Price);
        }

        /// <summary>
        /// Without these removals, the shared contexts would keep this validator alive and keep
        /// re-running its rules.
        /// </summary>
        public void Dispose()
        {
            _symbolContext.QuotesChanged -= OnQuotesChanged;
            _symbolContext.ValueChanged -= RaiseRulesChanged;
            _tradeSideContext.ValueChanged -= RaiseRulesChanged;
        }
    }
}
