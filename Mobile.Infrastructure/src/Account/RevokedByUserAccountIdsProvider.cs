/*
 * Holds one mutable set of account ids that AccountSharingService adds to when a revoke starts and
 * removes from when it fails. The set is created once and the property has no setter, so every
 * holder of this instance sees the same set.
 */
using Core.Container.Attributes;
using Mobile.Domain.Account;
using System.Collections.Generic;

namespace Mobile.Infrastructure.Account
{
    [Export(typeof(IRevokedByUserAccountIdsProvider))]
    public class RevokedByUserAccountIdsProvider : IRevokedByUserAccountIdsProvider
    {
        public RevokedByUserAccountIdsProvider()
        {
            Ids = new HashSet<long>();
        }

        public HashSet<long> Ids
        {
            get;
        }
    }
}
