/*
 * Disposable pair of optional stop loss and take profit distances, with a Recalculated event.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    public interface IPositionContextCalculatedValues : IDisposable
    {
        decimal? StopLossDistance { get; }
        decimal? TakeProfitDistance { get; }
        event Action Recalculated;
    }
}
