/*
 * Builds the four partner center tab view models from their factories and registers them with the
 * active tab registry as one array that stays fixed for the provider's lifetime. The array order
 * is refer, referrals, history, transactions. That is the order Tabs exposes, whatever order the
 * factories run in. Dispose passes the same array back, so the registry unregisters and disposes
 * every tab in one call.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    public interface IPartnerCenterTabsProvider : IDisposable
    {
        ITabViewModel[] Tabs { get; }
    }

    [Export(typeof(IPartnerCenterTabsProvider), InstanceKind = InstanceKind.Single)]
    public class PartnerCenterTabsProvider : IPartnerCenterTabsProvider
    {
        private readonly IActiveTabViewModelRegistry _activeTabViewModelRegistry;

        public PartnerCenterTabsProvider(IActiveTabViewModelRegistry activeTabViewModelRegistry,
                                         IFactory<IReferTabViewModel> referTabViewModelFactory,
                                         IFactory<IReferralCollectionViewModel> referralCollectionViewModelFactory,
                                         IFactory<IPartnerHistoryTabViewModel> partnerHistoryViewModelFactory,
                                         IFactory<IPartnerTransactionCollectionViewModel> transactionCollectionViewModelFactory
                                        )
        {
            _activeTabViewModelRegistry = activeTabViewModelRegistry;

            var referTabViewModel = referTabViewModelFactory.Create();
            var referralCollectionViewModel = referralCollectionViewModelFactory.Create();
            var partnerTransactionCollectionViewModel = transactionCollectionViewModelFactory.Create();
            var partnerHistoryViewModel = partnerHistoryViewModelFactory.Create();

            // History comes before transactions here even though the transaction tab is created
            // first. Callers of Tabs see this array order.
            Tabs = new ITabViewModel[]
                   {
                       referTabViewModel, referralCollectionViewModel, partnerHistoryViewModel, partnerTransactionCollectionViewModel
                   };
            // Registers the same array instance that Tabs returns, so registered tabs and exposed
            // tabs are always the same four.
            _activeTabViewModelRegistry.RegisterAll(Tabs);
        }

        public ITabViewModel[] Tabs { get; }

        public void Dispose()
        {
            // Passes the exact array registered in the constructor, so exactly those four tabs are
            // unregistered and disposed.
            _activeTabViewModelRegistry.UnregisterAndDisposeAll(Tabs);
        }
    }
}
