/*
 * Set of revoked account ids, so membership checks are fast.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Account
{
    public interface IRevokedByUserAccountIdsProvider
    {
        HashSet<Int64> Ids { get; }
    }
}
