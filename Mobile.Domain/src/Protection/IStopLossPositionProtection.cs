/*
 * Gives the position a stop loss belongs to, and whether that stop loss is guaranteed.
 */
using Core.Container.Attributes;
using Mobile.Domain.Traders;
using Mobile.Domain.Trading.Positions;
using Mobile.LocalizedStrings;
using System;

namespace Mobile.Domain.Protection
{
    public interface IStopLossPositionProtection
    {
        bool IsGuaranteed { get; }

        IPosition Position { get; }
    }
}
