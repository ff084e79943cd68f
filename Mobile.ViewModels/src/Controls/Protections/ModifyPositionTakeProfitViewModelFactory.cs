/*
 * Produces take-profit editing view models for open positions. Create combines the stored services
 * with the caller's symbol, trade side, position and take-profit contexts and constructs a
 * ModifyPositionTakeProfitViewModel. That view model's constructor then builds its validator from
 * the validator factory kept here.
 */
using Core.Container;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Trade.Calculations;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// Holds only shared services; every call builds a new view model that the caller disposes.
    /// </summary>
    public sealed class ModifyPositionTakeProfitViewModelFactory : IModifyPositionTakeProfitViewModelFactory
    {
        /// <summary>
        /// Turns a symbol context into its digits information. The view model receives the factory,
        /// not a built source, so each source matches that view model's own symbol context.
        /// </summary>
        private readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IOrderValuesFactory _orderValuesFactory;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IProfitValuesFactory _profitValuesFactory;
        /// <summary>
        /// Supplies the take-profit pips defaults to the base view model.
        /// </summary>
        private readonly ITakeProfitPipsDefaultValueService _takeProfitPipsDefaultValueService;
        /// <summary>
        /// Handed to the view model, which calls it with the same contexts it receives.
        /// </summary>
        private readonly IModifyPositionTakeProfitViewModelValidatorFactory _takeProfitViewModelValidatorFactory;
        private readonly IThreadSafeValueSourceViewModelFactory _threadSafeValueSourceViewModelFactory;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public ModifyPositionTakeProfitViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IModifyPositionTakeProfitViewModelValidatorFactory takeProfitViewModelValidatorFactory,
            IProfitValuesFactory profitValuesFactory, IOrderValuesFactory orderValuesFactory,
            IPipsCalculationService pipsCalculationService, ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory,
            IValidationAdapterFactory validationAdapterFactory, IMainThreadDispatcher mainThreadDispatcher)
        {
            _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
            _takeProfitViewModelValidatorFactory = takeProfitViewModelValidatorFactory;
            _profitValuesFactory = profitValuesFactory;
            _orderValuesFactory = orderValuesFactory;
            _pipsCalculationService = pipsCalculationService;
            _takeProfitPipsDefaultValueService = takeProfitPipsDefaultValueService;
            _threadSafeValueSourceViewModelFactory = threadSafeValueSourceViewModelFactory;
            _validationAdapterFactory = validationAdapterFactory;
            _mainThreadDispatcher = mainThreadDispatcher;
        }

        /// <summary>
        /// Parameter order differs from the view model constructor, which takes the trade side
        /// context first; the call below keeps each context in its right slot.
        /// </summary>
        public IModifyPositionTakeProfitViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
            IPositionContext positionContext, ITakeProfitContext takeProfitContext)
        {
            // Each call yields a distinct view model and validator. Two calls with the same
            // contexts share contexts and services but no per-view-model state.
            return new ModifyPositionTakeProfitViewModel(tradeSideContext, symbolContext, takeProfitContext, _digitsInfoValueSourceFactory,
                _takeProfitViewModelValidatorFactory, positionContext, _profitValuesFactory, _orderValuesFactory, _pipsCalculationService,
                _takeProfitPipsDefaultValueService, _threadSafeValueSourceViewModelFactory, _validationAdapterFactory, _mainThreadDispatcher);
        }
    }
}
