/*
 * FullAccess shares Enabled's value 0, so OnlyClosePosition is 1.
 */
using System;

namespace Mobile.Domain.Symbols
{
    public enum TradingMode
    {
        Enabled,
        FullAccess = Enabled,
        OnlyClosePosition,
        CloseOnly,
        ReadOnly,
        Disabled,
        OnlyBuyOrders,
    }
}
