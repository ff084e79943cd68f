/*
 * Holds an order size for a default size group, with a runtime id and a ValueChanged event.
 */
using Core.Tools.Extensions;
using Core.Tools.Instrumentation;
using Mobile.Domain.Sizes;
using System;

namespace Mobile.Domain.Context
{
    public interface ISizeContext
    {
        event Action ValueChanged;
        DefaultOrderSizeGroup Group { get; }
        long RuntimeId { get; }
        Size Value { get; set; }
    }
}
