/*
 * Stop-loss pips validator with the same bounds as the quick-trade one, -500000 to -0.1 inclusive,
 * but it takes the pips value directly. Its upper-bound message comes from the message provider,
 * using the current trade side from the context and the market flag fixed at construction.
 */
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Mobile.Domain.TestInstrumentation;
using Mobile.Domain.Traders;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Validation.Protection
{
    [Export(InstanceKind.Transient, typeof (IStopLossPipsRangeValidator))]
    public sealed class StopLossPipsRangeValidator : MemoryTrackingObject, IStopLossPipsRangeValidator
    {
        private readonly bool _isMarket;
        private readonly IProtectionValidationMessageProvider _protectionValidationMessageProvider;
        private readonly IContext<TradeSide> _tradeSideContext;

        public StopLossPipsRangeValidator(IContext<TradeSide> tradeSideContext, bool isMarket, IProtectionValidationMessageProvider protectionValidationMessageProvider)
        {
            _tradeSideContext = tradeSideContext;
            _isMarket = isMarket;
            _protectionValidationMessageProvider = protectionValidationMessageProvider;
        }

        /// <summary>
        /// An empty string, not null, means valid. The trade side is read on each call, so a side
        /// change after construction is reflected.
        /// </summary>
        public string GetErrorFor(decimal pipsValue)
        {
            if (pipsValue > -0.1M)
            {
                return _protectionValidationMessageProvider.GetStopLossMaximumValueErrorMessage(_tradeSideContext.Value, _isMarket);
            }

            // The lower-bound message is the same for every build.
            if (pipsValue < -500000M)
            {
                return string.Format(MobileStrings.TheMinimumValueIs_0, -500000M);
            }

            return string.Empty;
        }
    }
}
