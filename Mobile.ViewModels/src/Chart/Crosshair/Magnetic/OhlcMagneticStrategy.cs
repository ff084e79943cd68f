/*
 * Snaps a crosshair price to whichever of a bar's close, low, high or open is nearest the pointer,
 * if it lies within a given price radius. GetClosestSnapPoint maps the pointer time to a bar index
 * and measures the distance to each of the four prices. It returns the nearest as a point at the
 * bar's interpolated open time, and SnapPriceIfNeeded then applies the radius.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    using System;
    using System.Linq;
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.AlgoModel.DataManager;
    using Mobile.Domain.TrendBars.ExtrapolationBars;

    [Export("Chart", typeof (IOhlcMagneticStrategy), InstanceKind.Instance)]
    public class OhlcMagneticStrategy : IOhlcMagneticStrategy
    {
        private readonly IDateTimeCalculationService _dateTimeCalculationService;
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;

        public OhlcMagneticStrategy(
            IUIThreadReadOnlyDataManager uiThreadDataManager,
            IDateTimeCalculationService dateTimeCalculationService)
        {
            _uiThreadDataManager = uiThreadDataManager;
            _dateTimeCalculationService = dateTimeCalculationService;
        }

        public double SnapPriceIfNeeded(ChartPoint point, double priceMagneticAreaRadius)
        {
            ChartPoint? snapPoint = GetClosestSnapPoint(point);

            if (snapPoint == null)
            {
                return point.Price;
            }

            double snapPrice = snapPoint.Value.Price;

            // The negated <= also keeps the pointer price when the distance is NaN.
            if (!(Math.Abs(snapPrice - point.Price) <= priceMagneticAreaRadius))
            {
                return point.Price;
            }

            return snapPrice;
        }

        public ChartPoint? GetClosestSnapPoint(ChartPoint point)
        {
            int? barIndex = _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(point.DateTime);

            if (barIndex == null)
            {
                return null;
            }

            DateTime dateTime = _dateTimeCalculationService.GetInterpolatedOpenTime(barIndex.Value);
            double closePrice = _uiThreadDataManager.Close[barIndex.Value];
            double lowPrice = _uiThreadDataManager.Low[barIndex.Value];
            double highPrice = _uiThreadDataManager.High[barIndex.Value];
            double openPrice = _uiThreadDataManager.Open[barIndex.Value];
            double distanceToClose = Math.Abs(point.Price - closePrice);
            double distanceToLow = Math.Abs(point.Price - lowPrice);
            double distanceToHigh = Math.Abs(point.Price - highPrice);
            double distanceToOpen = Math.Abs(point.Price - openPrice);
            // The checks below run in the order close, low, high, open, so a tie goes to the
            // earlier one; for example, pointer 10.5 with close 10 and high 11 snaps to close.
            double minDistance = new[] {distanceToClose, distanceToLow, distanceToHigh, distanceToOpen}.Min();

            // The NaN test keeps a missing price from being returned; if no check passes, the
            // method returns null and the pointer price is kept.
            if (distanceToClose == minDistance && !double.IsNaN(closePrice))
            {
                return new ChartPoint(dateTime, closePrice);
            }

            if (distanceToLow == minDistance && !double.IsNaN(lowPrice))
            {
                return new ChartPoint(dateTime, lowPrice);
            }

            if (distanceToHigh == minDistance && !double.IsNaN(highPrice))
            {
                return new ChartPoint(dateTime, highPrice);
            }

            if (distanceToOpen == minDistance && !double.IsNaN(openPrice))
            {
                return new ChartPoint(dateTime, openPrice);
            }

            // Reached when no number equals the minimum, for example when minDistance is NaN,
            // since NaN equals nothing.
            return null;
        }
    }
}
