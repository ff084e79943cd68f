/*
 * A disposable tab that exposes referral view models alongside a loading status view model.
 */
using System;
using System.Collections.Generic;

using Mobile.ViewModels.Base;
using Mobile.ViewModels.Base.Tabs;
using Mobile.ViewModels.Controls.Progress;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.Referrals
{
    public interface IReferralCollectionViewModel : IDisposable,
                                                    ITabViewModel
    {
        ILoadingStatusViewModel LoadingStatusViewModel { get; }

        /// <summary>
        /// Typed as IEnumerable, so this contract offers no indexer or mutation, only enumeration.
        /// </summary>
        IEnumerable<IReferralViewModel> Referrals { get; }
    }
}
