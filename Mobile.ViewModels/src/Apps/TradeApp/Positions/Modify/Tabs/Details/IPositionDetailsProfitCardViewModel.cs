/*
 * Declares the profit card in position details. It has formatted swap, gross and net profit, total
 * and per-party commissions, visibility flags for the commission and swap rows, and row titles.
 * InitializeAsync takes a cancellation token, so its values can be loaded asynchronously after
 * construction.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs.Details
{
    public interface IPositionDetailsProfitCardViewModel : IViewModel, IDisposable
    {
        string Swap { get; }
        string TotalCommission { get; }
        string GrossProfit { get; }
        string NetProfit { get; }
        string BrokerCommission { get; }
        string FollowerCommission { get; }
        string PartnerCommission { get; }
        bool IsCommissionsVisible { get; }
        bool IsSwapVisible { get; }
        public string RealizedSwapsTitle { get; }
        string GrossProfitTitle { get; }
        string NetProfitTitle { get; }

        Task InitializeAsync(IPublicCancellationToken publicCancellationToken);
    }
}
