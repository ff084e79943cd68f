/*
 * Reports whether trading is active and, as nullable values, when the next session starts and how
 * long remains until it opens.
 */
using System;
using System.ComponentModel;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthTradingAvailabilityViewModel : INotifyPropertyChanged, IDisposable
    {
        DateTime? StartTimeOfNextSession { get; }
        TimeSpan? TimeToNextOpenSession { get; }
        bool IsTradingActive { get; }
    }
}
