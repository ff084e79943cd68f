/*
 * Holds a fixed description of one chart level plus a mutable TargetPriceOffset, which notifies
 * listeners through PropertyChanged only when its value actually changes.
 */
using System.ComponentModel;

namespace Mobile.ViewModels.Chart.Targets.TradingCentral.Levels
{
    public class TradingCentralLevelViewModel : ITradingCentralLevelViewModel
    {
        private double _priceOffset;

        public TradingCentralLevelViewModel(TradingCentralLevelType tradingCentralLevelType, double price, bool isPivot, bool isTarget, string title)
        {
            Title = title;
            IsTarget = isTarget;
            TradingCentralLevelType = tradingCentralLevelType;
            Price = price;
            IsPivot = isPivot;
        }

        public TradingCentralLevelType TradingCentralLevelType { get; }

        public double Price { get; }

        public double TargetPriceOffset
        {
            get => _priceOffset;
            set
            {
                // Exact double comparison: setting an unchanged value raises no event. The offset
                // starts at 0.
                if (value == _priceOffset)
                {
                    return;
                }
                _priceOffset = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(TargetPriceOffset)));
            }
        }

        public bool IsPivot { get; }

        public bool IsTarget { get; }

        public string Title { get; }

        /// <summary>
        /// Pivot colour takes priority over level type. Otherwise take profit maps to the positive
        /// accent and stop loss to the negative one.
        /// </summary>
        public TradingCentralLevelColor LevelColor => IsPivot ? TradingCentralLevelColor.Pivot : TradingCentralLevelType == TradingCentralLevelType.TakeProfit ? TradingCentralLevelColor.PositiveAccent : TradingCentralLevelColor.NegativeAccent;

        public event PropertyChangedEventHandler? PropertyChanged;
    }
}
