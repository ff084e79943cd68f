/*
 * Declares the TSubscriptionKey class, which has no members and only a default constructor.
 */
using System;

namespace Mobile.Domain.Symbols.Quotes
{
    public class TSubscriptionKey
    {
    }
}
