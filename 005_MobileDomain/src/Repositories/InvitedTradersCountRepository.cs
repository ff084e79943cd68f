using System;

namespace Mobile.Domain.Repositories
{
    /// <summary>
    /// No invited-traders count is served to this client, so the count stays at zero and the badge
    /// stays empty; resetting clears the local counter and tells listeners.
    /// </summary>
    public class InvitedTradersCountRepository : IInvitedTradersCountRepository
    {
        private int _count;

        public string InvitedTradersCountDisplayString => _count > 0 ? _count.ToString() : string.Empty;

        public event Action InvitedTradersCountDisplayStringChanged;

        public void ResetLocalCounter()
        {
            _count = 0;
            InvitedTradersCountDisplayStringChanged?.Invoke();
        }
    }
}
