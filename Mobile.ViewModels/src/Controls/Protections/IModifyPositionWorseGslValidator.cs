/*
 * Disposable check on a new stop-loss price, given the side, the current level and the guaranteed
 * flag.
 */
using System;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections
{
    public interface IModifyPositionWorseGslValidator : IDisposable
    {
        event Action Invalidated;

        bool IsValid(TradeSide tradeSide, decimal? currentStopLoss, bool isGuaranteedStopLoss, decimal? newStopLossPrice);
    }
}
