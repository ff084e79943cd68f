/*
 * Flag for showing the partner tab, which can be set, reset and read.
 */
namespace Mobile.Domain.Invite
{
    public interface IShowPartnerTabOnAttributionStatusProvider
    {
        bool DoesNeedToShow { get; }

        void SetNeedToShow();

        void ResetNeedToShow();
    }
}
