/*
 * Closing-deal map card. It holds preformatted strings for the symbol, net P&L, pips, duration,
 * fees, direction and volume, flags for the sign of P&L and pips, a broker title, a deeplink to
 * share, and the chart view model, and it has a cancellable async initialization.
 */
using System;
using System.ComponentModel;
using Mobile.Domain.Traders;
using Mobile.ViewModels.Base;
using JetBrains.Annotations;
using Core.Tools.Cancellation;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public interface IDealDetailsClosingDealMapCardViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        string SymbolName { get; }
        string SymbolDescription { get; }
        string NetPnl { get; }
        string NetPnlCurrency { get; }
        string Pips { get; }
        string Duration { get; }
        string Fees { get; }
        string FeesCurrency { get; }
        string TradingDirection { get; }
        string Volume { get; }
        string VolumeUnit { get; }
        string VolumeDisplayName { get; }
        TradeSide TradeSide { get; }
        /// <summary>
        /// The sign is exposed as booleans next to the formatted strings, so nothing has to parse
        /// text to read it.
        /// </summary>
        bool IsNetPnlPositive { get; }
        bool IsPipsPositive { get; }

        IBrokerTitleViewModel BrokerTitleViewModel { get; }
        string DeeplinkToShare { get; }
        IClosingDealChartViewModel ChartViewModel { get; }

        System.Threading.Tasks.Task InitializeAsync(IPublicCancellationToken cancellationToken);
    }
}
