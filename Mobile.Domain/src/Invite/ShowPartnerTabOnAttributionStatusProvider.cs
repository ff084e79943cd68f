/*
 * Holds a one-shot flag that starts false: SetNeedToShow turns it on, ResetNeedToShow turns it
 * off, and DoesNeedToShow reports it.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Invite
{
    [Export(typeof(IShowPartnerTabOnAttributionStatusProvider))]
    public class ShowPartnerTabOnAttributionStatusProvider : IShowPartnerTabOnAttributionStatusProvider
    {
        public void SetNeedToShow()
        {
            DoesNeedToShow = true;
        }

        public bool DoesNeedToShow { get; private set; }

        public void ResetNeedToShow()
        {
            DoesNeedToShow = false;
        }
    }
}
