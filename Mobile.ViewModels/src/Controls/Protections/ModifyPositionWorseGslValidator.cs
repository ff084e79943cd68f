using System;
using Core.Tools.Extensions;
using Mobile.Domain.Context;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Controls.Protections
{
    /// <summary>
    /// A position protected by a guaranteed stop loss may not take more risk: the guarantee stays
    /// on, and the stop may only move towards the market (up for a buy, down for a sell).
    /// </summary>
    public class ModifyPositionWorseGslValidator : IModifyPositionWorseGslValidator
    {
        private readonly IPositionContext _positionContext;

        public ModifyPositionWorseGslValidator(IPositionContext positionContext)
        {
            _positionContext = positionContext;
            _positionContext.PositionUpdated += OnPositionChanged;
            _positionContext.ValueChanged += OnPositionChanged;
        }

        public event Action Invalidated;

        public bool IsValid(TradeSide tradeSide, decimal? currentStopLoss, bool isGuaranteedStopLoss, decimal? newStopLossPrice)
        {
            var position = _positionContext.Value;
            if (position == null || !position.IsGuaranteedStopLoss || !currentStopLoss.HasValue)
            {
                return true;
            }

            if (!isGuaranteedStopLoss || !newStopLossPrice.HasValue)
            {
                return false;
            }

            return tradeSide == TradeSide.Buy
                ? newStopLossPrice.Value >= currentStopLoss.Value
                : newStopLossPrice.Value <= currentStopLoss.Value;
        }

        private void OnPositionChanged()
        {
            Invalidated.Raise();
        }

        public void Dispose()
        {
            _positionContext.PositionUpdated -= OnPositionChanged;
            _positionContext.ValueChanged -= OnPositionChanged;
        }
    }
}
