/*
 * An interface with no members; it only names a type.
 */
using System;

namespace Mobile.Domain.Symbols.Exchangers
{
    public interface ITraderDeferExchangerFactory
    {
    }
}
