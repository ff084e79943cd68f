/*
 * Validates a stop loss edit with the shared protection checks of its base class. It supplies the
 * stop loss range check, the message format and a second minimum distance used for guaranteed
 * stops. GetMinDistance chooses between the plain source and the guaranteed source by the view
 * model's IsGuaranteedStopLoss flag. The guaranteed source is subscribed to in the constructor and
 * released in Dispose.
 */
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.ValueSources;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Validation.Protection;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation.StopLoss
{
    /// <summary>
    /// Stop loss pips are negative (against the trade). A guaranteed stop loss keeps the symbol's
    /// guaranteed minimal distance instead of the plain one.
    /// </summary>
    public class SymbolStopLossViewModelValidator : SymbolProtectionViewModelValidatorBase, ISymbolStopLossViewModelValidator
    {
        private readonly IStopLossPipsRangeValidator _pipsRangeValidator;
        /// <summary>
        /// Owned by this validator and disposed in Dispose.
        /// </summary>
        private readonly IValueSourcePerDependency<decimal?> _gslMinDistanceValueSource;

        public SymbolStopLossViewModelValidator(ISymbolContext symbolContext, Mobile.Domain.Context.IContext<TradeSide> tradeSideContext,
            IStopLossPipsRangeValidator pipsRangeValidator,
            IValueSourcePerDependency<decimal?> minDistanceValueSource,
            IValueSourcePerDependency<decimal?> gslMinDistanceValueSource,
            IPipsFormatService pipsFormatService)
            : base(symbolContext, tradeSideContext, minDistanceValueSource, pipsFormatService)
        {
            _pipsRangeValidator = pipsRangeValidator;
            _gslMinDistanceValueSource = gslMinDistanceValueSource;
            // Toggling IsGuaranteedStopLoss switches which minimum applies, so the rules must be
            // re-run when that property changes.
            AddDependentProperty(nameof(ISymbolStopLossViewModel.IsGuaranteedStopLoss));
            // When the guaranteed minimum changes, the rules are reported as changed so that
            // errors already shown are checked again.
            _gslMinDistanceValueSource.Invalidated += RaiseRulesChanged;
        }

        protected override string MinDistanceMessageFormat => MobileStrings.StopLossProtectionView_TheMinimumDistanceForStopLossIs_0;

        protected override string GetRangeError(decimal pipsValue)
        {
            return _pipsRangeValidator.GetErrorFor(pipsValue);
        }

        protected override decimal? GetMinDistance(IProtectionViewModel viewModel)
        {
            // A view model that is not a stop loss view model, or one with the flag off, falls
            // back to the plain minimum from the base class.
            return viewModel is ISymbolStopLossViewModel stopLoss && stopLoss.IsGuaranteedStopLoss
                ? _gslMinDistanceValueSource.Value
                : base.GetMinDistance(viewModel);
        }

        public override void Dispose()
        {
            // Unsubscribing first keeps the disposal of the source from calling RaiseRulesChanged
            // on this validator.
            _gslMinDistanceValueSource.Invalidated -= RaiseRulesChanged;
            _gslMinDistanceValueSource.Dispose();
            base.Dispose();
        }
    }
}
