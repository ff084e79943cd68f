/*
 * A protection profit service contract that declares no members to implement.
 */
using System;

namespace Mobile.Domain.Protection.ProtectionProfit
{
    public interface IProtectionProfitService
    {
    }
}
