/*
 * Exposes a disposable list of trader rank view models, held in a UI-thread collection type.
 */
using System;

using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferralRankCollectionViewModel : IDisposable
    {
        UIThreadCollection<ITraderRankViewModel> Items { get; }
    }
}
