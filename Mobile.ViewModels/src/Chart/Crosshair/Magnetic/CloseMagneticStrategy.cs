/*
 * Snaps a crosshair price to the close of the bar under the pointer when that close lies within a
 * given price radius. GetClosestSnapPoint maps the pointer time to a bar index, reads that bar's
 * close and returns it with the bar's interpolated open time. SnapPriceIfNeeded keeps the original
 * price when there is no bar, the close is NaN, or the distance is beyond the radius.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    using System;
    using Core.Container;
    using Core.Container.Attributes;
    using Mobile.AlgoModel.DataManager;
    using Mobile.Domain.TrendBars.ExtrapolationBars;

    [Export("Chart", typeof (ICloseMagneticStrategy), InstanceKind.Instance)]
    public class CloseMagneticStrategy : ICloseMagneticStrategy
    {
        private readonly IDateTimeCalculationService _dateTimeCalculationService;
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;

        public CloseMagneticStrategy(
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

            // Written as a negated <= so a NaN distance also keeps the pointer price; for example,
            // pointer 100.00, close 100.03 and radius 0.05 snaps to 100.03.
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

            double closePrice = _uiThreadDataManager.Close[barIndex.Value];

            // A NaN close gives no snap point, and the caller keeps the pointer price.
            if (double.IsNaN(closePrice))
            {
                return null;
            }

            DateTime dateTime = _dateTimeCalculationService.GetInterpolatedOpenTime(barIndex.Value);

            return new ChartPoint(dateTime, closePrice);
        }
    }
}
