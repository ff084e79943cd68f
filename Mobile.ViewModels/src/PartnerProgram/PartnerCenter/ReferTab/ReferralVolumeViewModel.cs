/*
 * An immutable row that holds a title and a decimal volume. Both values are fixed at construction,
 * so a changed volume needs a new instance.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    [Export(InstanceKind.Transient, typeof(IReferralVolumeViewModel))]
    public class ReferralVolumeViewModel : ViewModel, IReferralVolumeViewModel
    {
        public ReferralVolumeViewModel(string title, decimal volume)
        {
            Title = title;
            Volume = volume;
        }

        public string Title { get; }
        public decimal Volume { get; }
    }
}
