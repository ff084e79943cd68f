/*
 * An empty interface that names a type and requires no members.
 */
using System;

namespace Mobile.Domain.Symbols.Exchangers.Defer
{
    public interface IProtectionGrossProfitValueSource
    {
    }
}
