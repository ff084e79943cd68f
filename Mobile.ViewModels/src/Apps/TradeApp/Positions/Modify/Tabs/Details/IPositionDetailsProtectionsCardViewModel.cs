/*
 * Declares the protections card in position details. It has formatted take-profit and stop-loss
 * values, each with a distance in pips and a title for that distance row.
 */
using System;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public interface IPositionDetailsProtectionsCardViewModel : IViewModel, IDisposable
    {
        string TakeProfit { get; }
        string StopLoss { get; }
        string DistanceInPipsForStopLoss { get; }
        string DistanceInPipsForTakeProfit { get; }

        public string TakeProfitDistancePipsTitle { get; }
        public string StopLossDistancePipsTitle { get; }
    }
}
