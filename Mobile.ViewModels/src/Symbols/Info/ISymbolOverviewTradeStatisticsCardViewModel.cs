/*
 * Disposable trade statistics card whose only member is its server trade statistic items.
 */
using System.Collections.Generic;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Listeners;
using Mobile.Domain.Localization;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;
using System;

namespace Mobile.ViewModels.Symbols.Info
{
    public interface ISymbolOverviewTradeStatisticsCardViewModel : IDisposable
    {
        /// <summary>
        /// The items are exposed as an IEnumerable, so consumers cannot add or remove items through
        /// this contract.
        /// </summary>
        IEnumerable<IServerTradeStatisticItemViewModel> Items { get; }
    }
}
