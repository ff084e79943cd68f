/*
 * Read-only pair of a title string and a decimal volume.
 */
namespace Mobile.ViewModels.PartnerProgram.PartnerCenter.ReferTab
{
    public interface IReferralVolumeViewModel
    {
        string Title { get; }

        decimal Volume { get; }
    }
}
