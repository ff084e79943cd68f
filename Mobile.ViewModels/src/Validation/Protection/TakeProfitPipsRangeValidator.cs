/*
 * Take-profit counterpart of the stop-loss pips validator, accepting 0.1 to 500000 inclusive. It
 * formats the upper-bound message itself. For the lower bound it asks the message provider, using
 * the context's current trade side and the market flag given at construction.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation.Protection
{
    [Export(InstanceKind.Transient, typeof (ITakeProfitPipsRangeValidator))]
    public class TakeProfitPipsRangeValidator : ITakeProfitPipsRangeValidator
    {
        private readonly bool _isMarket;
        private readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;
        private readonly IContext<TradeSide> _tradeSideContext;

        public TakeProfitPipsRangeValidator(IContext<TradeSide> tradeSideContext, bool isMarket, IProtectionValidationMessageProvider protectionValidationMessageProvider)
        {
            _tradeSideContext = tradeSideContext;
            _isMarket = isMarket;
            _protectionValidationMessageProvider = protectionValidationMessageProvider;
        }

        public string GetErrorFor(decimal pipsValue)
        {
            if (pipsValue > 500000M)
            {
                return string.Format(MobileStrings.TheMaximumValueIs_0, 500000M);
            }

            // Example: a value of 0 gets the provider's minimum-value message, and 500001 gets the
            // fixed maximum message.
            if (pipsValue < 0.1M)
            {
                return _protectionValidationMessageProvider.GetTakeProfitMinimumValueErrorMessage(_tradeSideContext.Value, _isMarket);
            }

            // An empty string signals a valid value.
            return string.Empty;
        }
    }
}
