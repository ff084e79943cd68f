/*
 * Snaps a crosshair price on one-tick charts, where records carry bid and ask prices with flags
 * marking which ones are real. Starting from the bar under the pointer, it finds the nearest real
 * bid at or before it and the nearest real ask at or after it. It offers whichever of those prices
 * is closer to the pointer, and SnapPriceIfNeeded then keeps the pointer price unless that snap
 * price lies within the radius.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    using System;
    using Core.Container;
    using Core.Container.Attributes;
    using Core.Tools.Extensions;
    using Mobile.AlgoModel.DataManager;
    using Mobile.Domain.DataSeries;
    using Mobile.Domain.TrendBars.ExtrapolationBars;

    [Export("Chart", typeof (ITickT1MagneticStrategy), InstanceKind.Instance)]
    public class TickT1MagneticStrategy : ITickT1MagneticStrategy
    {
        private readonly IDateTimeCalculationService _dateTimeCalculationService;
        private readonly IUIThreadReadOnlyDataManager _uiThreadDataManager;

        public TickT1MagneticStrategy(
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

            // The bid search scans backward and the ask search scans forward from the bar under
            // the pointer. The bid price is read from the Close series and the ask price from the Ask series.
            int? leftClosestRealBidIndex = FindLeftClosestRealValueIndex(_uiThreadDataManager.IsRealBid, barIndex.Value);
            int? rightClosestRealAskIndex = FindClosestRealValueIndex(_uiThreadDataManager.IsRealAsk, barIndex.Value);

            if (rightClosestRealAskIndex == null && leftClosestRealBidIndex == null)
            {
                return null;
            }

            // With only one side found, that side is used without comparing distances.
            if (rightClosestRealAskIndex == null)
            {
                return GetChartPointByIndex(_uiThreadDataManager.Close, leftClosestRealBidIndex.NotNull());
            }

            if (leftClosestRealBidIndex == null)
            {
                return GetChartPointByIndex(_uiThreadDataManager.Ask, rightClosestRealAskIndex.Value);
            }

            double rightAskPrice = _uiThreadDataManager.Ask[rightClosestRealAskIndex.Value];
            double leftBidPrice = _uiThreadDataManager.Close[leftClosestRealBidIndex.Value];
            double rightDistance = Math.Abs(point.Price - rightAskPrice);
            double leftDistance = Math.Abs(point.Price - leftBidPrice);

            // A tie goes to the ask; for example, pointer 1.2000 with ask 1.2002 and bid 1.1998
            // snaps to the ask.
            if (rightDistance <= leftDistance && !double.IsNaN(rightAskPrice))
            {
                return GetChartPointByIndex(_uiThreadDataManager.Ask, rightClosestRealAskIndex.Value);
            }

            // Reached when the ask is farther; a NaN ask also makes this comparison false, giving
            // null.
            if (leftDistance <= rightDistance && !double.IsNaN(leftBidPrice))
            {
                return GetChartPointByIndex(_uiThreadDataManager.Close, leftClosestRealBidIndex.NotNull());
            }

            return null;
        }

        private static int? FindClosestRealValueIndex(IReadOnlyDataSeries<bool> data, int startIndex)
        {
            // Walks right until a true flag; for example, flags [false, false, true] searched from
            // index 0 stop at 2.
            while (startIndex < data.Count && !data[startIndex])
            {
                startIndex++;
            }

            // The walk ran off the end of the series, so there is no real value at or after the
            // start.
            if (startIndex >= data.Count)
            {
                return null;
            }

            return startIndex;
        }

        private static int? FindLeftClosestRealValueIndex(IReadOnlyDataSeries<bool> data, int startIndex)
        {
            // Clamps a start past the end to the last index; for example, count 5 and start 7
            // begin at 4. An empty series gives -1 and so null.
            startIndex = Math.Min(startIndex, data.Count - 1);

            while (startIndex >= 0 && !data[startIndex])
            {
                startIndex--;
            }

            return startIndex >= 0 ? startIndex : (int?)null;
        }

        private ChartPoint GetChartPointByIndex(IReadOnlyDataSeries<double> data, int index)
        {
            // Uses the record's interpolated open time, the same kind of time the pointer was
            // mapped through to find the index.
            DateTime dateTime = _dateTimeCalculationService.GetInterpolatedOpenTime(index);
            double value = data[index];

            return new ChartPoint(dateTime, value);
        }
    }
}
