/*
 * Sets up the shared protection view model for take profit. The constructor adds no logic of its
 * own. Before the base constructor runs, it creates the take-profit validator for the given
 * symbol, position and trade side contexts. It then passes that validator, the take-profit context
 * and the take-profit default pips service to the base class.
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
    /// View model for changing an open position's take profit; pips, price and the estimates come from
    /// the shared protection base, mirrored with the take-profit context.
    /// </summary>
    public class ModifyPositionTakeProfitViewModel : ModifyPositionProtectionViewModel, IModifyPositionTakeProfitViewModel
    {
        /// <summary>
        /// The validator is created from the same contexts that the base receives, so the validator
        /// and the view model always see the same symbol, position and trade side.
        /// </summary>
        public ModifyPositionTakeProfitViewModel(IContext<TradeSide> tradeSideContext, ISymbolContext symbolContext, ITakeProfitContext takeProfitContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            IModifyPositionTakeProfitViewModelValidatorFactory takeProfitViewModelValidatorFactory, IPositionContext positionContext,
            IProfitValuesFactory profitValuesFactory, IOrderValuesFactory orderValuesFactory,
            IPipsCalculationService pipsCalculationService, ITakeProfitPipsDefaultValueService takeProfitPipsDefaultValueService,
            IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory,
            IValidationAdapterFactory validationAdapterFactory, IMainThreadDispatcher mainThreadDispatcher)
            : base(takeProfitViewModelValidatorFactory.Create(symbolContext, positionContext, tradeSideContext), positionContext, symbolContext,
                digitsInfoValueSourceFactory, profitValuesFactory, orderValuesFactory, pipsCalculationService, takeProfitPipsDefaultValueService,
                threadSafeValueSourceViewModelFactory, takeProfitContext, validationAdapterFactory, mainThreadDispatcher)
        {
        }
    }
}
