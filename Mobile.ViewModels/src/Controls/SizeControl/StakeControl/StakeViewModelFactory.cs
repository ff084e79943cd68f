/*
 * Builds StakeViewModel instances for a given size and symbol context. It takes everything the
 * lots factory takes, plus the trading account repository and the symbol name translator. The
 * stake view model needs those two to turn the deposit asset into its label. The container
 * supplies the collaborators once, every view model created here receives the same ones, and only
 * the two contexts come from the caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    /// <summary>
    /// Exported as IStakeViewModelFactory with InstanceKind.SingleInstance; only readonly
    /// references are kept, so sharing it carries no per-call state.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IStakeViewModelFactory))]
    public class StakeViewModelFactory : IStakeViewModelFactory
    {
        private readonly IPredefinedSizesSourceFactory _predefinedSizesSourceFactory;
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
        private readonly ISizeViewModelValidator _sizeViewModelValidator;

        private readonly IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver>
            _symbolContextSizeConstraintsObserverFactory;

        private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;
        /// <summary>
        /// Passed through untouched; the view model reads the deposit asset from it when computing
        /// its label.
        /// </summary>
        private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public StakeViewModelFactory(IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserverFactory,
            ITradingAccountInfoRepository tradingAccountInfoRepository,
            ISymbolNameTranslatorService symbolNameTranslatorService, ISizeViewModelValidator sizeViewModelValidator,
            IValidationAdapterFactory validationAdapterFactory)
        {
            _predefinedSizesSourceFactory = predefinedSizesSourceFactory;
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
            _symbolContextSizeConstraintsObserverFactory = symbolContextSizeConstraintsObserverFactory;
            _tradingAccountInfoRepository = tradingAccountInfoRepository;
            _symbolNameTranslatorService = symbolNameTranslatorService;
            _sizeViewModelValidator = sizeViewModelValidator;
            _validationAdapterFactory = validationAdapterFactory;
        }

        /// <summary>
        /// The constructor takes symbolContext first and sizeContext third, the opposite of this
        /// method's parameters.
        /// </summary>
        public IStakeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            return new StakeViewModel(symbolContext, _symbolContextSizeConstraintsObserverFactory, sizeContext,
                _predefinedSizesSourceFactory, _sizeKindValueSourceFactory, _tradingAccountInfoRepository,
                _symbolNameTranslatorService, _sizeViewModelValidator, _validationAdapterFactory);
        }
    }
}
