/*
 * Composes the refer tab from four child view models, each exposed read-only, on top of the tab
 * and navigation contracts.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferTabViewModel : ITabViewModel, INavigatableViewModel
    {
        IBecomePartnerViewModel BecomePartnerViewModel { get; }

        IReferralShareLinkViewModel ReferralShareLinkViewModel { get; }

        IReferralRankCollectionViewModel RankCollectionViewModel { get; }

        IGroupVolumeViewModel GroupVolumeViewModel { get; }
    }
}
