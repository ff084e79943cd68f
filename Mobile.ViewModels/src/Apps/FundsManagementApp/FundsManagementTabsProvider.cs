/*
 * Builds the funds-management tab view models chosen by a FundsManagementTabsSet value and ties
 * their lifetime to the provider. The constructor creates new tabs from the injected factories and
 * registers them with the active-tab registry. Dispose unregisters and disposes that same array,
 * so each provider owns exactly the tabs it made.
 */
using System;
using Core.Container;
using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
using Mobile.ViewModels.Apps.FundsManagementApp.Withdrawal;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.Apps.FundsManagementApp
{
    public sealed class FundsManagementTabsProvider : IFundsManagementTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public FundsManagementTabsProvider(IActiveTabViewModelRegistry activeTabViewModelRegistry,
            IFactory<IDepositTabViewModel> depositTabViewModelFactory, IFactory<IWithdrawalTabViewModel> withdrawalTabViewModelFactory, FundsManagementTabsSet fundsManagementTabsSet)
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;

            // Both yields deposit before withdrawal, so tab index 0 is deposit. Any value outside
            // the three named cases throws before anything is registered.
            Tabs = fundsManagementTabsSet switch
            {
                FundsManagementTabsSet.Withdrawal => new ITabViewModel[] { withdrawalTabViewModelFactory.Create() },
                FundsManagementTabsSet.Deposits => new ITabViewModel[] { depositTabViewModelFactory.Create() },
                FundsManagementTabsSet.Both => new ITabViewModel[] { depositTabViewModelFactory.Create(), withdrawalTabViewModelFactory.Create() },
                _ => throw new ArgumentOutOfRangeException(nameof(fundsManagementTabsSet), fundsManagementTabsSet, null)
            };
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            // Passes the same Tabs array registered in the constructor, so exactly the tabs added
            // here are removed and disposed.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
