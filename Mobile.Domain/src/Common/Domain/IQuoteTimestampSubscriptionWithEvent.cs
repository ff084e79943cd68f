/*
 * Contract in Common.Domain that declares no members of its own.
 */
using System;

namespace Common.Domain
{
    public interface IQuoteTimestampSubscriptionWithEvent
    {
    }
}
