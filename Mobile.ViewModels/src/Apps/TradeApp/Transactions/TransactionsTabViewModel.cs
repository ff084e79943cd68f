/*
 * Backs the transactions tab. A loading status and a UI-thread collection of transaction rows are
 * both built over the same lazy repository, toolbar items come from a provider made per tab, and
 * the repository is asked to load. Dispose releases everything created here but not the
 * repository, which is passed in.
 */
using System.Collections.Generic;
using Core.Container;
using Mobile.Domain.Repositories;
using Mobile.Domain.Transactions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Apps.TradeApp.Transactions
{
    /// <summary>
    /// Deposits and withdrawals of the account: one view model per transaction of the lazy
    /// repository, whose loading is requested when the tab is created.
    /// </summary>
    public sealed class TransactionsTabViewModel : ViewModel, ITransactionsTabViewModel
    {
        private readonly ITransactionsTabViewModelToolbarItemsProvider _toolbarItemsProvider;

        public TransactionsTabViewModel(ILazyTransactionRepository lazyTransactionRepository,
            IFactory<ILoadingStatusProvider, ILoadingStatusViewModel> loadingStatusViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            ITransactionViewModelFactory transactionViewModelFactory,
            IFactory<ITransactionsTabViewModelToolbarItemsProvider> toolbarItemsProviderFactory)
        {
            // The repository itself is passed as the loading status provider, so the spinner
            // follows the same object whose Transactions feed Items.
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(lazyTransactionRepository);
            // Each repository transaction is mapped through the row factory; the resulting rows
            // belong to this collection and are released with Items in Dispose.
            Items = viewModelCollectionFactory.Create(lazyTransactionRepository.Transactions, transactionViewModelFactory.Create)
                .AsUIThreadCollection();
            _toolbarItemsProvider = toolbarItemsProviderFactory.Create();
            // Runs last, after Items and the loading status already wrap the repository; the name
            // suggests that a repeated tab creation does not reload data that is already present.
            lazyTransactionRepository.LoadTransactionsIfNeeded();
        }

        public UIThreadCollection<ITransactionViewModel> Items { get; }

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        public string DepositText { get; set; } = MobileStrings.DepositAsNoun;

        public string WithdrawalText { get; set; } = MobileStrings.WithdrawalAsNoun;

        public string AnalyticScreenId => "Transactions";

        public string Title => MobileStrings.Transactions;

        public string TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
            _toolbarItemsProvider.TabToolbarItemViewModelCollection;

        /// <summary>
        /// Only objects created in the constructor are disposed here; the repository and factories
        /// are shared and left alone.
        /// </summary>
        public void Dispose()
        {
            LoadingStatusViewModel.Dispose();
            Items.Dispose();
            _toolbarItemsProvider.Dispose();
        }
    }
}
