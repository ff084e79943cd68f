using System;

namespace Mobile.Domain.Repositories
{
    public interface IInvitedTradersCountRepository
    {
        /// <summary>Badge text for the count of newly invited traders; empty when there are none.</summary>
        string InvitedTradersCountDisplayString { get; }

        event Action InvitedTradersCountDisplayStringChanged;

        void ResetLocalCounter();
    }
}
