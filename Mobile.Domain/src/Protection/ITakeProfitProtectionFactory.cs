/*
 * A take profit protection factory contract that declares no members.
 */
using System;

namespace Mobile.Domain.Protection
{
    public interface ITakeProfitProtectionFactory
    {
    }
}
