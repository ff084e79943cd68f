/*
 * Builds a five-row order book preview, a trading availability view model and a navigation command
 * for the symbol the context holds at construction. Nothing follows later symbol changes: the
 * symbol is read once and no handlers are attached, so a new symbol needs a new card. Dispose
 * releases the three objects the constructor created.
 */
using System;
using Core.Binding.Core;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.MarketDepth;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Services.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards
{
    /// <summary>
    /// Shows the first rows of the context symbol's order book and opens the full depth of market
    /// page.
    /// </summary>
    public sealed class SymbolOverviewMarketDepthCardViewModel : ViewModel, ISymbolOverviewMarketDepthCardViewModel, IDisposable
    {
        /// <summary>
        /// Row count handed to CreateWithFixedLength for the preview collection.
        /// </summary>
        private const int NumberOfRows = 5;

        public SymbolOverviewMarketDepthCardViewModel(ISymbolContext symbolContext,
            IMarketDepthItemsCollectionViewModelFactory marketDepthItemsCollectionViewModelFactory,
            IFactory<ISymbol, IMarketDepthTradingAvailabilityViewModel> marketDepthTradingAvailabilityViewModelFactory,
            INavigationService navigationService, INavigationCommandFactory navigationCommandFactory)
        {
            // The context must already hold a symbol; a null value throws here, before anything is
            // created.
            var symbol = symbolContext.Value;
            IsEnabledForSymbol = symbol.IsEnabled;
            CollectionViewModel = marketDepthItemsCollectionViewModelFactory.CreateWithFixedLength(symbol, NumberOfRows);
            MarketDepthTradingAvailabilityViewModel = marketDepthTradingAvailabilityViewModelFactory.Create(symbol);
            // The parameter is built once and captured by the lambda, so every navigation pushes
            // the same symbol id and name.
            var parameter = new MarketDepthViewModelParameter { SymbolId = symbol.Id, SymbolName = symbol.Name };
            NavigateToMarketDepthPageCommand = navigationCommandFactory.Create(
                () => navigationService.Push(typeof(MarketDepthPageViewModel), parameter));
        }

        public IMobileCommand NavigateToMarketDepthPageCommand { get; }
        public IMarketDepthItemsCollectionViewModel CollectionViewModel { get; }
        public IMarketDepthTradingAvailabilityViewModel MarketDepthTradingAvailabilityViewModel { get; }
        public bool IsEnabledForSymbol { get; }

        public void Dispose()
        {
            NavigateToMarketDepthPageCommand.Dispose();
            CollectionViewModel.Dispose();
            MarketDepthTradingAvailabilityViewModel.Dispose();
        }
    }
}
