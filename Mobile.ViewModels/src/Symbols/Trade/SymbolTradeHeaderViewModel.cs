/*
 * Header view model for a symbol's trade screen. It holds an info view model, created once in the
 * constructor, and a quotes view model that exists only between Activate and Deactivate. Activate
 * builds the quotes view model from the symbol and size contexts. Deactivate disposes and clears
 * it. Each change raises a property-changed notification so bindings pick up the new value or
 * null. Dispose releases whatever quotes view model is current and the info view model.
 */
namespace Mobile.ViewModels.Symbols.Trade
{
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.Domain.Context;
    using Mobile.ViewModels.Base;
    using Mobile.ViewModels.Symbols.Info;
    using Mobile.ViewModels.Symbols.Trade.Quotes;

    [Export(typeof(ISymbolTradeHeaderViewModel), InstanceKind.Shared)]
    public class SymbolTradeHeaderViewModel : ViewModel, ISymbolTradeHeaderViewModel
    {
        private readonly ISizeContext _sizeContext;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolTradeQuotesViewModelFactory _symbolTradeQuotesViewModelFactory;
        /// <summary>
        /// Null before the first Activate and after each Deactivate; bindings must tolerate null.
        /// </summary>
        private ISymbolTradeQuotesViewModel _quotesViewModel;

        public SymbolTradeHeaderViewModel(
            ISymbolContext symbolContext,
            ISizeContext sizeContext,
            FavoriteButtonStatus favoriteButtonStatus,
            StatusButtonStatus statusButtonStatus,
            IFactory<ISymbolContext, ISymbolInfoContextViewModel> symbolInfoContextViewModelFactory,
            ISymbolTradeQuotesViewModelFactory symbolTradeQuotesViewModelFactory)
        {
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            // Created eagerly from the symbol context and kept until Dispose, independent of
            // activation.
            InfoViewModel = symbolInfoContextViewModelFactory.Create(_symbolContext);
            FavoriteButtonStatus = favoriteButtonStatus;
            StatusButtonStatus = statusButtonStatus;
            _symbolTradeQuotesViewModelFactory = symbolTradeQuotesViewModelFactory;
        }

        public void Activate()
        {
            // Each call builds a new quotes view model and overwrites the current reference. Only
            // the current one is disposed later, so calls should alternate with Deactivate.
            QuotesViewModel = _symbolTradeQuotesViewModelFactory.Create(_symbolContext, _sizeContext);
        }

        public void Deactivate()
        {
            // The null-conditional call lets Deactivate run before any Activate, or twice in a
            // row.
            QuotesViewModel?.Dispose();
            QuotesViewModel = null;
        }

        public ISymbolInfoContextViewModel InfoViewModel { get; }

        public ISymbolTradeQuotesViewModel QuotesViewModel
        {
            get => _quotesViewModel;
            // The private setter raises a notification on every assignment, including setting
            // null, even if the value is unchanged.
            private set
            {
                _quotesViewModel = value;
                RaisePropertyChanged(nameof(QuotesViewModel));
            }
        }

        public StatusButtonStatus StatusButtonStatus { get; }

        public FavoriteButtonStatus FavoriteButtonStatus { get; }

        public void Dispose()
        {
            // After a Deactivate this finds null and skips. Dispose does not clear the property or
            // raise a notification.
            QuotesViewModel?.Dispose();
            InfoViewModel.Dispose();
        }
    }
}
