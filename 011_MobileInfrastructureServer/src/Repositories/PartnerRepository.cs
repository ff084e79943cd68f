using System;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Repositories
{
    /// <summary>
    /// No partner-ranks request is in the protocol, so the repository never becomes ready and holds
    /// no partner.
    /// </summary>
    public class PartnerRepository : ReadyStatusProviderBase, IPartnerRepository
    {
        public IPartner Partner { get; private set; }

        public event Action Updated;

        public void RequestPartner()
        {
        }
    }
}
