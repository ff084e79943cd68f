/*
 * Builds the refer tab of the partner center from four child view models: share link, rank list,
 * group volume and become-partner. Each child is created once by its factory in the constructor. A
 * share-opened analytics event is tracked every time the tab is constructed. The tab adds no
 * toolbar items and no info message, and it owns its children, disposing each one in Dispose.
 */
using System.Collections.Generic;
using Core.Binding.Core;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Analytic;
using Mobile.Domain.Analytic.Events;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Base.TabToolbarItems;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.Transient, typeof(IReferTabViewModel), typeof(ReferTabViewModel))]
    public class ReferTabViewModel : ViewModel, IReferTabViewModel
    {
        /// <summary>
        /// A shared empty array, so this tab contributes no toolbar items.
        /// </summary>
        public IReadOnlyCollection<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } =
            System.Array.Empty<IToolbarItemViewModel>();

        public ReferTabViewModel(IFactory<IReferralShareLinkViewModel> shareLinkViewModelFactory,
            IFactory<IReferralRankCollectionViewModel> referralRankCollectionViewModelFactory,
            IFactory<IGroupVolumeViewModel> groupVolumeViewModelFactory,
            IFactory<IBecomePartnerViewModel> becomeIntroductionBrokerViewModelFactory,
            IAnalyticService analyticService)
        {
            ReferralShareLinkViewModel = shareLinkViewModelFactory.Create();
            RankCollectionViewModel = referralRankCollectionViewModelFactory.Create();
            GroupVolumeViewModel = groupVolumeViewModelFactory.Create();
            BecomePartnerViewModel = becomeIntroductionBrokerViewModelFactory.Create();
            // The class is exported as transient, so this event fires for each new tab instance
            // rather than once per app run.
            analyticService.Track(new ShareOpenedAnalyticEvent());
        }

        /// <summary>
        /// The class name is used as the analytics screen id.
        /// </summary>
        public string AnalyticScreenId => nameof(ReferTabViewModel);
        public string Title => MobileStrings.PartnerCenter;
        public string TabInfoMessage => null;
        public IBecomePartnerViewModel BecomePartnerViewModel { get; }
        public IReferralShareLinkViewModel ReferralShareLinkViewModel { get; }
        public IReferralRankCollectionViewModel RankCollectionViewModel { get; }
        public IGroupVolumeViewModel GroupVolumeViewModel { get; }

        /// <summary>
        /// The tab created the children, so it is responsible for disposing all four.
        /// </summary>
        public void Dispose()
        {
            BecomePartnerViewModel.Dispose();
            ReferralShareLinkViewModel.Dispose();
            RankCollectionViewModel.Dispose();
            GroupVolumeViewModel.Dispose();
        }
    }
}
