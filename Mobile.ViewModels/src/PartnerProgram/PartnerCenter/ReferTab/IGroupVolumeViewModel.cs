/*
 * A disposable view model that lists referral volume items in a UI-thread collection.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IGroupVolumeViewModel : IViewModel, System.IDisposable
    {
        UIThreadCollection<IReferralVolumeViewModel> Items { get; }
    }
}
