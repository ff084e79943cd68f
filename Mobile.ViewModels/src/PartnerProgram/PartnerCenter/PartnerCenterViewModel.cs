/*
 * Page view model for the partner center: a tabbed page whose tabs come from a tabs provider, with
 * each tab kind mapped to the view model interface that fills it. Construction starts the
 * supporting data flows before any tab exists. It keeps the two refresh services, which begin
 * requesting introduced traders and partner data from their own constructors once their
 * dependencies are ready. It asks the transaction repository to load transactions if needed. Only
 * then does it create the tabs provider and add its tabs through the base class. Dispose releases
 * the refresh services first, then the tabs provider, which unregisters and disposes the tab view
 * models, and the base page last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Threading;
using Mobile.Domain.Localization;
using Mobile.Domain.Transactions;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.FluidOnBoardingRibbon;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.History;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals;
using Mobile.ViewModels.PartnerProgram.PartnerCenter.Transactions;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;
using Core.Tools;
using Core.Tools.Cancellation;
using Mobile.Domain.Application.Configuration;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Async;
using Mobile.Domain.Account;
using Mobile.Domain.Connection;
using Mobile.Domain.CId.EmailAlerts;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.Services.Navigation.Registry;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter
{
    [Export(typeof(PartnerCenterViewModel), InstanceKind = InstanceKind.Single)]
    public class PartnerCenterViewModel : TabbedPageViewModel<PartnerCenterTabsKind>, 
                                          IPartnerCenterViewModel
    {
        private readonly IIntroducedTradersRefreshService _introducedTradersRefreshService;
        private readonly IPartnerCenterTabsProvider _partnerCenterTabsProvider;
        private readonly IPartnerRepositoryRefreshService _partnerRepositoryRefreshService;

        /// <summary>
        /// Maps each tab kind the base class works with to the interface type of its tab view
        /// model. These are the same four interfaces the tabs provider creates.
        /// </summary>
        protected override Dictionary<PartnerCenterTabsKind, Type> TabKindToViewModelTypeDictionary { get; } = new Dictionary<PartnerCenterTabsKind, Type>()
        {
            {PartnerCenterTabsKind.Refer,        typeof(IReferTabViewModel)},
            {PartnerCenterTabsKind.Referrals,    typeof(IReferralCollectionViewModel)},
            {PartnerCenterTabsKind.History,      typeof(IPartnerHistoryTabViewModel)},
            {PartnerCenterTabsKind.Transactions, typeof(IPartnerTransactionCollectionViewModel)},
        };

        public PartnerCenterViewModel(
            IFactory<IPartnerCenterTabsProvider> shareTabsProviderFactory,
            IMainThreadDispatcher mainThreadDispatcher,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IIntroducedTradersRefreshService introducedTradersRefreshService,
            IPartnerRepositoryRefreshService partnerRepositoryRefreshService,
            ILazyTransactionRepository transactionRepository,
            IFactory<IFluidOnBoardingRibbonViewModel> fluidOnBoardingRibbonViewModelFactory,
            IScreenAnalyticService screenAnalyticService,
            ICurrentCultureService currentCultureService,
            IValidationAdapterFactory validationAdapterFactory
        ) : base(mainThreadDispatcher,
                 privateCancellationTokenFactory,
                 fluidOnBoardingRibbonViewModelFactory,
                 screenAnalyticService,
                 currentCultureService,
                 validationAdapterFactory)
        {
            // The refresh services do their work in their own constructors. They are kept here
            // only so Dispose can detach their event handlers.
            _introducedTradersRefreshService = introducedTradersRefreshService;
            _partnerRepositoryRefreshService = partnerRepositoryRefreshService;
            // The load is requested while the page is built, whether or not the transactions tab
            // is ever shown.
            transactionRepository.LoadTransactionsIfNeeded();
            _partnerCenterTabsProvider = shareTabsProviderFactory.Create();
            // The base class receives the provider's array, so tab order on the page follows the
            // provider's order.
            AddTabs(_partnerCenterTabsProvider.Tabs);
        }
        
        public override string Title => MobileStrings.PartnerCenter;

        /// <summary>
        /// Each call here releases what this constructor set up. The refresh services detach their
        /// handlers, the tabs provider unregisters and disposes the tabs, and base.Dispose runs
        /// last.
        /// </summary>
        public override void Dispose()
        {
            _partnerRepositoryRefreshService.Dispose();
            _introducedTradersRefreshService.Dispose();
            _partnerCenterTabsProvider.Dispose();
            base.Dispose();
        }
    }
}
