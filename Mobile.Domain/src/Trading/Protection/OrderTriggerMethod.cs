/*
 * Trigger methods for protection orders; Default shares Trade's underlying value.
 */
using System;

namespace Mobile.Domain.Trading.Protection
{
    public enum OrderTriggerMethod
    {
        Trade,
        Price,
        OppositeTrade,
        DoubleTrade,
        DoubleOppositeTrade,

        Default = Trade,
    }
}
