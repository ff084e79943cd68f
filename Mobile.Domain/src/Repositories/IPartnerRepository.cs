/*
 * A ready-status provider holding a partner: RequestPartner asks for it, and the Updated event
 * signals a change.
 */
using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Partner;

namespace Mobile.Domain.Repositories
{
    public interface IPartnerRepository : IReadyStatusProvider
    {
        IPartner Partner { get; }

        event Action Updated;

        void RequestPartner();
    }
}
