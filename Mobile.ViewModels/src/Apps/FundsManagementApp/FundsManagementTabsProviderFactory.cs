/*
 * This FundsManagement singleton keeps the active-tab registry and the deposit and withdrawal tab
 * factories, and passes them to a new FundsManagementTabsProvider on every Create call. The
 * factory itself holds no tabs; each provider it returns creates, registers and later disposes its
 * own.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    [Export(InstanceKind.Singleton, "FundsManagement", typeof(IFundsManagementTabsProviderFactory))]
    public sealed class FundsManagementTabsProviderFactory : IFundsManagementTabsProviderFactory
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;
        private readonly IFactory<DepositTabViewModel> _depositTabViewModelFactory;
        private readonly IFactory<IWithdrawalTabViewModel> _withdrawalTabViewModelFactory;

        public FundsManagementTabsProviderFactory(IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<DepositTabViewModel> depositTabViewModelFactory, IFactory<IWithdrawalTabViewModel> withdrawalTabViewModelFactory)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;
            _depositTabViewModelFactory = depositTabViewModelFactory;
            _withdrawalTabViewModelFactory = withdrawalTabViewModelFactory;
        }

        /// <summary>
        /// Each call builds a separate provider, so the caller owns the result and must dispose it
        /// to unregister its tabs. An undefined tabs-set value throws from the provider
        /// constructor.
        /// </summary>
        public IFundsManagementTabsProvider Create(FundsManagementTabsSet fundsManagementTabsSet) =>
            new FundsManagementTabsProvider(_activeTabViewModelRegistry, _depositTabViewModelFactory, _withdrawalTabViewModelFactory, fundsManagementTabsSet);
    }
}
