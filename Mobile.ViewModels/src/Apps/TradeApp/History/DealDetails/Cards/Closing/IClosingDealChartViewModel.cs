/*
 * Contract for the closing-deal chart. After a cancellable InitializeAsync, it exposes trend bar
 * data through a UI-thread data manager, along with the viewport, the user time offset service, a
 * date-time calculator, the deal's points, its side and a profit flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Core.Tools.Cancellation;
using JetBrains.Annotations;
using Mobile.AlgoModel.DataManager;
using Mobile.Domain.Deals;
using Mobile.Domain.Traders;
using Mobile.Domain.TrendBars;
using Mobile.Domain.User;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context.ViewPort;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.Closing
{
    public interface IClosingDealChartViewModel : IViewModel, INotifyPropertyChanged, IDisposable
    {
        bool IsDataLoaded { get; }

        [NotNull] IViewPort ViewPort { get; }

        [NotNull] IUserTimeOffsetService UserTimeOffsetService { get; }

        /// <summary>
        /// MinMax and TimeFrame are nullable, and IsDataLoaded is a separate flag, so views must
        /// handle state where there is no range or time frame.
        /// </summary>
        MinMax? MinMax { get; }

        TimeFrame? TimeFrame { get; }

        [NotNull] string TimeFrameDisplayName { get; }

        [NotNull] IUIThreadDataManager UIThreadDataManager { get; }

        int TrendBarsCount { get; }

        [NotNull] IDateTimeTransformationCalculator DateTimeTransformationCalculator { get; }

        /// <summary>
        /// A concrete mutable List rather than a read-only view, so anyone who holds it can change
        /// it.
        /// </summary>
        [NotNull] List<IClosingDealChartPointViewModel> Points { get; }

        TradeSide TradeSide { get; }

        bool DealHasProfit { get; }

        /// <summary>
        /// Returns a NotNull Task and takes the public cancellation token.
        /// </summary>
        [NotNull] System.Threading.Tasks.Task InitializeAsync(IPublicCancellationToken token);
    }
}
