/*
 * Drives the select-investment dialog. It filters the brokers repository down to brokers that have
 * at least one matching follower. Each broker becomes a group view model sharing this dialog's
 * context. The groups are sorted with the current broker first and the rest by name. The choice is
 * delivered only through the context's TaskCompletionSource: a row click sets the chosen follower,
 * Cancel marks the task cancelled, and Submit does nothing.
 */
using Core.Container.Attributes;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Dialogs.Base;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Services.Navigation;
using Core.Container;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Collections.Sorting;
using System.Threading.Tasks;
using Mobile.Domain.Parameters;

namespace Mobile.ViewModels.Apps.CopyApp.Copying.SelectInvestment
{
    [Export(InstanceKind.Request, typeof(ISelectInvestmentDialogFragmentViewModel))]
    public class SelectInvestmentDialogFragmentViewModel :
        SimpleDialogViewModelBase,
        ISelectInvestmentDialogFragmentViewModel
    {
        private readonly IFilteredRepositoryItemsCollection<BrokerAccountSelectorItem> _filteredBrokers;

        public SelectInvestmentDialogFragmentViewModel(
            ISelectInvestmentContext selectInvestmentContext,
            IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
            IBrokersRepository brokersRepository,
            INavigationService navigationService,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<ISelectInvestmentContext, ISelectInvestmentBrokersFilter> selectInvestmentBrokersFilterFactory,
            IFactory<BrokerAccountSelectorItem, ISelectInvestmentContext, ISelectInvestmentBrokerViewModel> selectInvestmentBrokerViewModelFactory,
            IViewModelCollectionFactory viewModelCollectionFactory,
            IBrokerViewModelComparer brokerViewModelComparer,
            IBrokerConfigurationRepository brokerConfigurationRepository) : base(
            asyncMobileRelayCommandFactory,
            navigationService)
        {
            SelectInvestmentContext = selectInvestmentContext;

            // The broker filter is created from the same context that every group and row
            // receives.
            _filteredBrokers = filteredRepositoryItemsCollectionFactory.Create(
                brokersRepository.Items,
                selectInvestmentBrokersFilterFactory.Create(selectInvestmentContext));

            ISortedViewModelCollection<ISelectInvestmentBrokerViewModel> brokers =
                viewModelCollectionFactory.CreateSorted<BrokerAccountSelectorItem, ISelectInvestmentBrokerViewModel>(
                    _filteredBrokers,
                    broker => selectInvestmentBrokerViewModelFactory.Create(broker, selectInvestmentContext),
                    new ItemsRelayComparer<ISelectInvestmentBrokerViewModel>(
                        (left, right) => brokerViewModelComparer.Compare(
                            left,
                            right,
                            brokerConfigurationRepository.CurrentBrokerConfiguration)));

            Brokers = brokers.AsUIThreadCollection();
        }

        /// <summary>
        /// Screen identifier reported to analytics.
        /// </summary>
        public override string AnalyticScreenId => "SelectFollowerDialog";

        public IUIThreadCollection<ISelectInvestmentBrokerViewModel> Brokers { get; }

        public ISelectInvestmentContext SelectInvestmentContext { get; }

        public override string Title => MobileStrings.SelectInvestment;

        protected override void OnCancel()
        {
            // The awaiting code observes a cancelled task, and an await on it throws
            // TaskCanceledException. If a row click already completed the task, this call changes
            // nothing and does not throw.
            SelectInvestmentContext.TaskCompletionSource.TrySetCanceled();
        }

        protected override Task OnSubmit()
        {
            // Submitting yields no result, because selection happens only through a row click.
            return Task.CompletedTask;
        }

        public override void Dispose()
        {
            // Brokers is released before _filteredBrokers, because Brokers is built on the
            // filtered collection. The base class is disposed last.
            Brokers.Dispose();
            _filteredBrokers.Dispose();

            base.Dispose();
        }
    }
}
