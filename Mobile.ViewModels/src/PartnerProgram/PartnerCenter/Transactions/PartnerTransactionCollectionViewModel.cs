/*
 * Transactions tab of the partner center, showing only partner-type transactions from the lazily
 * loaded transaction repository. The constructor builds three layers. The repository's
 * transactions are filtered by the partner filter. Each matching transaction is mapped to a view
 * model by the transaction view model factory. That collection is then wrapped for UI-thread
 * access and exposed as Transactions. A loading status view model tracks the same repository so
 * the tab can show progress. Dispose releases the loading status, the filtered collection and the
 * UI-thread wrapper.
 */
using System;
using System.Collections.Generic;
using Core.Container;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions.Filter;
using Mobile.ViewModels.Apps.TradeApp.Transactions;
using Mobile.Domain.Trade;
using Mobile.Domain.Repositories;
using Mobile.Domain.Transactions;
using Mobile.Domain.Repositories.Collections.Filtering;
using Core.Container.Attributes;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions
{
    [Export(typeof(IPartnerTransactionCollectionViewModel),InstanceKind = InstanceKind.Single)]
    public class PartnerTransactionCollectionViewModel : ViewModel,
                                                         IPartnerTransactionCollectionViewModel
    {
        private readonly IFilteredRepositoryItemsCollection<ITransaction> _filteredTransactions;
        private readonly UIThreadCollection<ITransactionViewModel> _transactionUIThreadCollection;

        /// <summary>
        /// The tab has no toolbar items, so this is an empty array rather than null.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = Array.Empty<IToolbarItemViewModel>();

        public PartnerTransactionCollectionViewModel(ILazyTransactionRepository lazyTransactionRepository,
                                                     IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
                                                     IViewModelCollectionFactory viewModelCollectionFactory,
                                                     IFactory<IPartnerTransactionFilter> filterFactory,
                                                     IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
                                                     ITransactionViewModelFactory transactionViewModelFactory
        )
        {
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(lazyTransactionRepository);

            var filter = filterFactory.Create();
            // The filter decides membership, so only transactions whose change-balance type is a
            // partner type reach the view model layer.
            _filteredTransactions = filteredRepositoryItemsCollectionFactory.Create(lazyTransactionRepository.Transactions, filter);
            // transactionViewModelFactory.Create is passed as the per-item mapping from a filtered
            // transaction to its view model.
            var transactionViewModelCollection = viewModelCollectionFactory.Create(_filteredTransactions, transactionViewModelFactory.Create);

            // Transactions exposes this wrapper, not the underlying view model collection.
            _transactionUIThreadCollection = transactionViewModelCollection.AsUIThreadCollection();
        }
        
        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public IEnumerable<ITransactionViewModel> Transactions => _transactionUIThreadCollection;

        public string AnalyticScreenId => nameof(PartnerTransactionCollectionViewModel);
        public string Title => MobileStrings.Transactions;
        public string TabInfoMessage => null;

        public void Dispose()
        {
            LoadingStatusViewModel.Dispose();
            _filteredTransactions.Dispose();
            _transactionUIThreadCollection.Dispose();
        }
    }
}
