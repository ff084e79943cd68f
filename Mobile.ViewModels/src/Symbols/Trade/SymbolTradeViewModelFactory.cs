/*
 * Builds symbol trade view models. It holds the regular and quick trade child factories, the quick
 * trade service and the tutorial availability source, and passes all of them with the per-call
 * arguments into each new SymbolTradeViewModel. Every view model it creates subscribes to the same
 * service and source instances held here.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.Domain.Context;
    using Mobile.Domain.Tutorial;
    using Mobile.ViewModels.Services.QuickTrade;
    using Mobile.ViewModels.Symbols.Trade.QuickTrade;
    using Mobile.ViewModels.Symbols.Trade.RegularTrade;

    /// <summary>
    /// Exported under ISymbolTradeViewModelFactory.
    /// </summary>
    [Export(typeof(ISymbolTradeViewModelFactory))]
    public class SymbolTradeViewModelFactory : ISymbolTradeViewModelFactory
    {
        private readonly IQuickTradeService _quickTradeService;
        private readonly ISymbolQuickTradeViewModelFactory _symbolQuickTradeViewModelFactory;
        private readonly IFactory<ISymbolContext, ISymbolRegularTradeViewModel> _symbolRegularTradeViewModelFactory;
        private readonly ITutorialAvailabilityValueSource _tutorialAvailabilityValueSource;

        public SymbolTradeViewModelFactory(
            IFactory<ISymbolContext, ISymbolRegularTradeViewModel> symbolRegularTradeViewModelFactory,
            ISymbolQuickTradeViewModelFactory symbolQuickTradeViewModelFactory,
            IQuickTradeService quickTradeService,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
        {
            _symbolRegularTradeViewModelFactory = symbolRegularTradeViewModelFactory;
            _symbolQuickTradeViewModelFactory = symbolQuickTradeViewModelFactory;
            _quickTradeService = quickTradeService;
            _tutorialAvailabilityValueSource = tutorialAvailabilityValueSource;
        }

        /// <summary>
        /// The methodName string is not read here. It is passed unchanged to the quick-trade
        /// factory inside the new view model's constructor, together with the symbol and size
        /// contexts.
        /// </summary>
        public ISymbolTradeViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, string methodName)
        {
            return new SymbolTradeViewModel(
                symbolContext,
                sizeContext,
                methodName,
                _symbolRegularTradeViewModelFactory,
                _symbolQuickTradeViewModelFactory,
                _quickTradeService,
                _tutorialAvailabilityValueSource);
        }
    }
}
