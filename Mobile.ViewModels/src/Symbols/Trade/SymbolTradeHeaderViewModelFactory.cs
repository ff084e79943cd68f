/*
 * Builds symbol trade header view models. It stores the info and quotes factories once and passes
 * them, with the per-call contexts and button statuses, into each new SymbolTradeHeaderViewModel.
 * It keeps no other state.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.Domain.Context;
    using Mobile.ViewModels.Symbols.Info;
    using Mobile.ViewModels.Symbols.Trade.Quotes;

    /// <summary>
    /// Exported under ISymbolTradeHeaderViewModelFactory.
    /// </summary>
    [Export(typeof(ISymbolTradeHeaderViewModelFactory))]
    public sealed class SymbolTradeHeaderViewModelFactory : ISymbolTradeHeaderViewModelFactory
    {
        private readonly IFactory<ISymbolContext, ISymbolInfoContextViewModel> _symbolInfoContextViewModelFactory;
        private readonly ISymbolTradeQuotesViewModelFactory _symbolTradeQuotesViewModelFactory;

        public SymbolTradeHeaderViewModelFactory(
            IFactory<ISymbolContext, ISymbolInfoContextViewModel> symbolInfoContextViewModelFactory,
            ISymbolTradeQuotesViewModelFactory symbolTradeQuotesViewModelFactory)
        {
            _symbolInfoContextViewModelFactory = symbolInfoContextViewModelFactory;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
        }

        /// <summary>
        /// Returns a new header per call. The info view model is created inside that header's
        /// constructor, while quotes wait until the header's Activate.
        /// </summary>
        public ISymbolTradeHeaderViewModel Create(ISymbolContext symbolContext, ISizeContext sizeContext, FavoriteButtonStatus favoriteButtonStatus, StatusButtonStatus statusButtonStatus)
        {
            return new SymbolTradeHeaderViewModel(
                symbolContext,
                sizeContext,
                favoriteButtonStatus,
                statusButtonStatus,
                _symbolInfoContextViewModelFactory,
                _symbolTradeQuotesViewModelFactory);
        }
    }
}
