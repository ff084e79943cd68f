/*
 * Labels the groups that a default order size belongs to, including a None member.
 */
using System;

namespace Mobile.Domain.Sizes
{
    public enum DefaultOrderSizeGroup
    {
        Autochartist,
        TradingCentral,
        QuickTradePanel,
        CreateOrder,
        None,
        Chart,
        Primary,
        RegularTrade,
        QuickTrade,
    }
}
