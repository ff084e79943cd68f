/*
 * Supplies the restricted margin level and a list of default margin levels.
 */
using Core.Container.Attributes;
using System;
using System.Collections.Generic;

namespace Mobile.Domain.Trade
{
    public interface IDefaultMarginLevelsProvider
    {
        decimal RestrictedMarginLevel { get; }
        IEnumerable<decimal> DefaultMarginLevels { get; }
    }
}
