/*
 * Lists the enabled symbols whose base or quote asset name equals a currency taken from the page
 * parameters. Initialization loads all enabled symbols from the repository, filters them and wraps
 * each one through the item factory. Items is then replaced as a whole through SetProperty, and
 * the page owns and disposes every item it created.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Repositories;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Symbols.AffectedSymbols
{
    /// <summary>
    /// The enabled symbols that have the given currency as base or quote asset.
    /// </summary>
    public class AffectedSymbolListViewModel : PageViewModel<AffectedSymbolListViewModelParameters>
    {
        private readonly IAllSymbolRepository _allSymbolRepository;
        private readonly IAffectedSymbolItemViewModelFactory _itemViewModelFactory;
        /// <summary>
        /// Starts as an empty array, so Items is never null before loading.
        /// </summary>
        private IReadOnlyList<IAffectedSymbolItemViewModel> _items = Array.Empty<IAffectedSymbolItemViewModel>();

        public AffectedSymbolListViewModel(IAllSymbolRepository allSymbolRepository, IAffectedSymbolItemViewModelFactory itemViewModelFactory,
            IMainThreadDispatcher mainThreadDispatcher, IPrivateCancellationTokenFactory privateCancellationTokenFactory, IValidationAdapterFactory validationAdapterFactory)
            : base(mainThreadDispatcher, privateCancellationTokenFactory, validationAdapterFactory)
        {
            _allSymbolRepository = allSymbolRepository;
            _itemViewModelFactory = itemViewModelFactory;
        }

        public override string AnalyticScreenId => nameof(AffectedSymbolListViewModel);

        public string Currency { get; private set; }

        public IReadOnlyList<IAffectedSymbolItemViewModel> Items
        {
            get => _items;
            private set => SetProperty(ref _items, value);
        }

        protected override async Task InitializeAsync(AffectedSymbolListViewModelParameters parameters, IPublicCancellationToken cancellationToken)
        {
            await base.InitializeAsync(parameters, cancellationToken);
            Currency = parameters.Currency;

            var symbols = await _allSymbolRepository.GetAllEnabledSymbolsAsync(cancellationToken);
            // On cancel the old Items stay in place, even though Currency already holds the new
            // value.
            if (cancellationToken.IsCanceled)
            {
                return;
            }

            // The previous items are disposed before they are replaced, because the page owns
            // them.
            Items.DisposeAll();
            // The match is ordinal and case-sensitive, and a null asset gives a null name, which
            // matches only when Currency is null. With Currency "EUR", both base "EUR"/quote "USD"
            // and base "GBP"/quote "EUR" pass, but "eur" does not.
            Items = symbols
                .Where(symbol => symbol.BaseAsset?.Name == Currency || symbol.QuoteAsset?.Name == Currency)
                .Select(_itemViewModelFactory.Create)
                .ToList();
        }

        public override void Dispose()
        {
            // Releases the owned items before the page itself.
            Items.DisposeAll();
            base.Dispose();
        }
    }
}
