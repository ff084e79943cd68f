/*
 * Supplies a target's direction, target and pivot prices and trade side, each nullable so an
 * absent value can be expressed, plus a Changed event.
 */
using System;
using Mobile.Domain.Traders;

namespace Mobile.ViewModels.Chart.Targets.Common.Trade.DataProvider
{
   public interface ITargetTradingDataProvider : IDisposable
   {
      bool? IsRising { get; }
      decimal? TargetPrice { get; }
      decimal? PivotPrice { get; }
      TradeSide? TradeSide { get; }

      event Action Changed;
   }
}
