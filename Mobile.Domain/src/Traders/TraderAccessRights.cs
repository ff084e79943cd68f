/*
 * Trader permission levels: full access or read-only.
 */
using System;

namespace Mobile.Domain.Traders
{
    public enum TraderAccessRights
    {
        FullAccess,
        ReadOnly,
    }
}
