/*
 * Declares a generic interface with no members; any type may implement it.
 */
using System;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface IUnsubscribeTimer<T>
    {
    }
}
