/*
 * Referrals tab listing the introduced traders, plus totals of their monthly and group monthly USD
 * volumes. Each trader from the repository is wrapped in a referral view model and exposed through
 * a UI-thread collection. Whenever the repository's item collection raises Changed, both totals
 * are refreshed by summing again over all items. Dispose releases the loading status, the Changed
 * subscription and the collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Container;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories.Collections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.TabToolbarItems;
using Mobile.ViewModels.Controls.Progress;
using Mobile.ViewModels.Instrumentation.Collections;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Analytic;
using ViewModel = Mobile.ViewModels.Base.ViewModel;

#nullable enable
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    [Export(InstanceKind.SingleInstancePerContainer,
        interfaceTypes: new[] {typeof(IReferralCollectionViewModel)})]
    public sealed class ReferralCollectionViewModel : ViewModel, IReferralCollectionViewModel
    {
        // Kept as a field so the same collection is summed, watched and later unsubscribed from.
        private readonly IRepositoryItems<IntroducedTrader> _referrals;
        private readonly UIThreadCollection<IReferralViewModel> _referralUIThreadCollection;
        private readonly ICalculatedField<decimal> _totalGroupMonthlyVolumeInUsd;
        private readonly ICalculatedField<decimal> _totalMonthlyVolumeInUsd;

        public ReferralCollectionViewModel(IIntroducedTradersRepository introducedTradersRepository,
            IFactory<Domain.Repositories.ILoadingStatusProvider, ILoadingStatusViewModel>
                loadingStatusViewModelFactory, IViewModelCollectionFactory viewModelCollectionFactory,
            IFactory<IntroducedTrader, IReferralViewModel> viewModelFactory)
        {
            LoadingStatusViewModel = loadingStatusViewModelFactory.Create(introducedTradersRepository);
            _referrals = introducedTradersRepository.Items;
            // Subscribed before the two total fields are assigned below.
            _referrals.Changed += OnReferralCollectionChanged;

            _referralUIThreadCollection =
                viewModelCollectionFactory.Create(_referrals, viewModelFactory.Create).AsUIThreadCollection();

            // Sum over no referrals gives 0. Example: traders with 100 and 250 give 350.
            _totalMonthlyVolumeInUsd = this.CreateCalculatedField(nameof(TotalMonthlyVolumeInUsd),
                () => _referrals.Sum(introducedTrader => introducedTrader.MonthlyVolumeInUsd));

            _totalGroupMonthlyVolumeInUsd = this.CreateCalculatedField(nameof(TotalGroupMonthlyVolumeInUsd),
                () => _referrals.Sum(introducedTrader => introducedTrader.GroupMonthlyVolumeInUsd));
        }

        public decimal TotalMonthlyVolumeInUsd => _totalMonthlyVolumeInUsd.Value;

        public decimal TotalGroupMonthlyVolumeInUsd => _totalGroupMonthlyVolumeInUsd.Value;

        public ILoadingStatusViewModel LoadingStatusViewModel { get; }

        // Exposed as IEnumerable so callers cannot change the collection.
        public IEnumerable<IReferralViewModel> Referrals => _referralUIThreadCollection;

        public string AnalyticScreenId => "ReferralCollectionViewModel";

        public string Title => MobileStrings.Referrals;

        public string TabInfoMessage => null;

        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; }
            = Array.Empty<IToolbarItemViewModel>();

        private void OnReferralCollectionChanged()
        {
            // Each refresh recomputes its sum over the current items.
            _totalMonthlyVolumeInUsd.Refresh();
            _totalGroupMonthlyVolumeInUsd.Refresh();
        }

        public void Dispose()
        {
            LoadingStatusViewModel.Dispose();
            // Removing the handler stops the repository collection from keeping this view model
            // alive and from refreshing disposed fields.
            _referrals.Changed -= OnReferralCollectionChanged;
            _referralUIThreadCollection.Dispose();
        }
    }
}
