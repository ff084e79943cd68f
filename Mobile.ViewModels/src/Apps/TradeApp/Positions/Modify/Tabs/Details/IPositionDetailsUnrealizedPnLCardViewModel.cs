/*
 * Declares the unrealized P&L card in position details. It has formatted broker, partner and
 * follower commissions, a P&L conversion fee, gross and net profit, swap, and their titles. Flags
 * control the commission and swap rows, and unlike the profit card it has no InitializeAsync.
 */
using System;
using Mobile.Domain.Instrumentation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public interface IPositionDetailsUnrealizedPnLCardViewModel : IViewModel, IDisposable
    {
        string BrokerCommission { get; }
        string PartnerCommission { get; }
        string FollowerCommission { get; }
        string PnlConversionFee { get; }
        string GrossProfit { get; }
        string NetProfit { get; }
        string Swap { get; }
        string GrossProfitTitle { get; }
        string NetProfitTitle { get; }
        string UnrealizedSwapsTitle { get; }
        bool IsCommissionsVisible { get; }
        bool IsSwapVisible { get; }
    }
}
