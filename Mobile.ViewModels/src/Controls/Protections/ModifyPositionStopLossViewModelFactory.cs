/*
 * Container-exported singleton that holds every shared service ModifyPositionStopLossViewModel
 * needs, so a caller supplies only the per-position contexts. The constructor stores each injected
 * dependency in a readonly field. Create then forwards those fields, together with the symbol,
 * trade side, position and stop loss contexts, to a new view model. Because the factory is a
 * singleton, the stored services are shared by every view model it creates. Only the contexts
 * differ from one call to the next.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Core.Tools.Threading;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;
using Mobile.Domain.Trade.Calculations;
using Mobile.ViewModels.Controls.Base;
using Mobile.ViewModels.Controls.Protection.StopLoss;
using Mobile.ViewModels.ValueSources.Orders;
using Mobile.ViewModels.ValueSources.Profit;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.Protections
{
	/// <summary>
	/// Registered as a single shared instance behind IModifyPositionStopLossViewModelFactory, so
	/// consumers resolve the interface rather than this class.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof(IModifyPositionStopLossViewModelFactory))]
    public sealed class ModifyPositionStopLossViewModelFactory : IModifyPositionStopLossViewModelFactory
    {
	    /// <summary>
	    /// These fields mirror the view model's non-context constructor parameters one for one.
	    /// They are set once and never reassigned.
	    /// </summary>
	    readonly IFactory<ISymbolContext, IDigitsInfoValueSource> _digitsInfoValueSourceFactory;
	    readonly IGuaranteedStopLossStateValueSourceFactory _guaranteedStopLossStateValueSourceFactory;
	    readonly IMainThreadDispatcher _mainThreadDispatcher;
	    readonly IMobileIsGuaranteedStopLossAllowedValueSourceFactory _mobileIsGuaranteedStopLossAllowedValueSourceFactory;
	    readonly IOrderTriggerMethodViewModelsFactory _orderTriggerMethodViewModelsFactory;
	    readonly IOrderValuesFactory _orderValuesFactory;
	    readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
	    readonly IPipsCalculationService _pipsCalculationService;
	    readonly IProfitValuesFactory _profitValuesFactory;
	    readonly IStopLossPipsDefaultValueService _stopLossPipsDefaultValueService;
	    readonly IModifyPositionStopLossViewModelValidatorFactory _stopLossViewModelValidatorFactory;
	    readonly ISymbolContextStopLossStateValueSourceFactory _symbolContextStopLossStateValueSourceFactory;
	    readonly IThreadSafeValueSourceViewModelFactory _threadSafeValueSourceViewModelFactory;
	    readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
	    readonly IValidationAdapterFactory _validationAdapterFactory;

	    /// <summary>
	    /// Only stores its arguments. No service is called until Create runs.
	    /// </summary>
	    public ModifyPositionStopLossViewModelFactory(IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
		    IModifyPositionStopLossViewModelValidatorFactory stopLossViewModelValidatorFactory,
		    IProfitValuesFactory profitValuesFactory, IOrderValuesFactory orderValuesFactory,
		    ITradingAccountInfoRepository tradingAccountInfoRepository,
		    IPipsCalculationService pipsCalculationService, IStopLossPipsDefaultValueService stopLossPipsDefaultValueService,
		    ISymbolContextStopLossStateValueSourceFactory symbolContextStopLossStateValueSourceFactory,
		    IGuaranteedStopLossStateValueSourceFactory guaranteedStopLossStateValueSourceFactory,
		    IMobileIsGuaranteedStopLossAllowedValueSourceFactory mobileIsGuaranteedStopLossAllowedValueSourceFactory,
		    IThreadSafeValueSourceViewModelFactory threadSafeValueSourceViewModelFactory,
		    IPickerNavigationCommandFactory pickerNavigationCommandFactory,
		    IOrderTriggerMethodViewModelsFactory orderTriggerMethodViewModelsFactory,
		    IValidationAdapterFactory validationAdapterFactory, IMainThreadDispatcher mainThreadDispatcher)
	    {
		    _digitsInfoValueSourceFactory = digitsInfoValueSourceFactory;
		    _stopLossViewModelValidatorFactory = stopLossViewModelValidatorFactory;
		    _profitValuesFactory = profitValuesFactory;
		    _orderValuesFactory = orderValuesFactory;
		    _tradingAccountInfoRepository = tradingAccountInfoRepository;
		    _pipsCalculationService = pipsCalculationService;
		    _stopLossPipsDefaultValueService = stopLossPipsDefaultValueService;
		    _symbolContextStopLossStateValueSourceFactory = symbolContextStopLossStateValueSourceFactory;
		    _guaranteedStopLossStateValueSourceFactory = guaranteedStopLossStateValueSourceFactory;
		    _mobileIsGuaranteedStopLossAllowedValueSourceFactory = mobileIsGuaranteedStopLossAllowedValueSourceFactory;
		    _threadSafeValueSourceViewModelFactory = threadSafeValueSourceViewModelFactory;
		    _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
		    _orderTriggerMethodViewModelsFactory = orderTriggerMethodViewModelsFactory;
		    _validationAdapterFactory = validationAdapterFactory;
		    _mainThreadDispatcher = mainThreadDispatcher;
	    }

	    /// <summary>
	    /// Returns a new view model on every call. The caller owns it and must call Dispose to
	    /// detach its event handlers.
	    /// </summary>
	    public IModifyPositionStopLossViewModel Create(ISymbolContext symbolContext, IContext<TradeSide> tradeSideContext,
		    IPositionContext positionContext, IStopLossContext stopLossContext)
	    {
		    // The argument order follows the view model constructor: trade side, symbol and stop
		    // loss contexts come first, and the position context goes after the validator factory.
		    return new ModifyPositionStopLossViewModel(tradeSideContext, symbolContext, stopLossContext,
			    _digitsInfoValueSourceFactory,
			    _stopLossViewModelValidatorFactory, positionContext, _profitValuesFactory, _orderValuesFactory,
			    _tradingAccountInfoRepository, _pipsCalculationService, _stopLossPipsDefaultValueService,
			    _symbolContextStopLossStateValueSourceFactory,
			    _guaranteedStopLossStateValueSourceFactory,
			    _mobileIsGuaranteedStopLossAllowedValueSourceFactory,
			    _threadSafeValueSourceViewModelFactory,
			    _pickerNavigationCommandFactory,
			    _orderTriggerMethodViewModelsFactory,
			    _validationAdapterFactory,
			    _mainThreadDispatcher);
	    }
    }
}
