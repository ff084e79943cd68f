using System;

namespace Mobile.Domain.Trading.Orders
{
    /// <summary>The deals that opened, changed and partly closed a position.</summary>
    public interface IPositionDetails
    {
        System.Collections.Generic.IReadOnlyList<Mobile.Domain.Deals.IDeal> Deals { get; }
    }
}
