/*
 * Declares reading the current and the invalid context ids, and Increase.
 */
using Core.Container.Attributes;
using System;

namespace Mobile.Domain.Symbols.Quotes
{
    public interface ISubscriptionContextIdProvider
    {
        int GetContextId();
        int GetInvalidContextId();
        void Increase();
    }
}
