/*
 * Navigatable, validated filter page for trade history. It covers the sort field and sorting type,
 * a period with optional custom from/to dates, a reset-to-default command, and async commands to
 * choose each option.
 */
using System;
using JetBrains.Annotations;
using Mobile.Domain.Trade.History;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Services.Analytic;
using Mobile.ViewModels.Validation;
using Core.Binding.Core;

namespace Mobile.ViewModels.Apps.TradeApp.History.Filter
{
    public interface IHistoryFilterViewModel : INavigatableViewModel, ITitleProvider, IAnalyticIdProvider, IViewModelWithValidation
    {
        IMobileCommand ResetDefaultCommand { get; }

        HistoryFilterSortByOptions SortBy { get; }
        /// <summary>
        /// The selected values have no setter here; each one is paired with an array of options and
        /// a Choose command.
        /// </summary>
        HistoryFilterSortByOptions[] SortByOptions { get; }
        HistoryFilterSortingType SortingType { get; }
        HistoryFilterSortingType[] SortTypeOptions { get; }

        HistoryFilterPeriod Period { get; }
        HistoryFilterPeriod[] PeriodOptions { get; }

        bool IsCustomPeriodControlsAvailable { get; }
        bool IsInDefaultState { get; }
        /// <summary>
        /// Unlike the other selections, the dates have setters, marked UsedImplicitly.
        /// </summary>
        DateTime FromDate { get; [UsedImplicitly] set; }
        DateTime ToDate { get; [UsedImplicitly] set; }

        IAsyncMobileRelayCommand ChooseSortByCommand { get; }
        IAsyncMobileRelayCommand ChooseTypeCommand { get; }
        IAsyncMobileRelayCommand ChoosePeriodCommand { get; }
    }
}
