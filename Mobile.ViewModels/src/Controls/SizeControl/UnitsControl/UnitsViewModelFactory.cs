/*
 * Builds UnitsViewModel instances for a given size and symbol context and logs each creation. It
 * takes the same collaborators as the lots factory plus the quick trade service, which only the
 * units view model receives. Every view model created by one factory shares these injected
 * services, while the two contexts come from the caller.
 */
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Application.Instrumentation.Log;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Services.QuickTrade;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl.UnitsControl
{
    /// <summary>
    /// Exported as IUnitsViewModelFactory with InstanceKind.SingleInstance.
    /// </summary>
    [Export(InstanceKind.SingleInstance, typeof(IUnitsViewModelFactory))]
    public class UnitsViewModelFactory : IUnitsViewModelFactory
    {
        /// <summary>
        /// One logger for the class, named by the given string and shared by all instances.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("UnitsViewModelFactory");

        private readonly IPredefinedSizesSourceFactory _predefinedSizesSourceFactory;
        private readonly IQuickTradeService _quickTradeService;
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
        private readonly ISizeViewModelValidator _sizeViewModelValidator;

        private readonly IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver>
            _symbolContextSizeConstraintsObserverFactory;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public UnitsViewModelFactory(IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserverFactory,
            ISizeViewModelValidator sizeViewModelValidator,
            IQuickTradeService quickTradeService,
            IValidationAdapterFactory validationAdapterFactory)
        {
            _predefinedSizesSourceFactory = predefinedSizesSourceFactory;
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
            _symbolContextSizeConstraintsObserverFactory = symbolContextSizeConstraintsObserverFactory;
            _sizeViewModelValidator = sizeViewModelValidator;
            _quickTradeService = quickTradeService;
            _validationAdapterFactory = validationAdapterFactory;
        }

        public IUnitsViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            // Requires symbolContext.Value to be set when Create is called, since the symbol's
            // name and units step are read for the log entry before the view model exists.
            _logger.Info("Creating UnitsViewModel for symbol {0} with step: {1}", symbolContext.Value.Name, symbolContext.Value.UnitsConstraints.Step);
            // The constructor expects symbolContext first and sizeContext third, with the quick
            // trade service placed just before the validation adapter factory.
            return new UnitsViewModel(symbolContext, _symbolContextSizeConstraintsObserverFactory, sizeContext,
                _predefinedSizesSourceFactory, _sizeKindValueSourceFactory, _sizeViewModelValidator,
                _quickTradeService, _validationAdapterFactory);
        }
    }
}
