/*
 * Decides which closed deals pass the history filter for all symbols by checking each deal's
 * execution time against the all-symbols period in the settings storage, using the date range
 * service. The constructor subscribes to the storage's all-symbols period change and passes it on
 * as this filter's own Changed event, so listeners can filter again. Dispose must be called to
 * drop that subscription.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Deals;
using Mobile.Domain.Repositories.Collections.Filtering;
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
  public sealed class AllSymbolsHistoryFilter : IAllSymbolsHistoryFilter
  {
    private readonly IHistoryFilterDateRangeService _historyFilterDateRangeService;
    private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;

    public AllSymbolsHistoryFilter(IHistoryFilterSettingsStorage historyFilterSettingsStorage, IHistoryFilterDateRangeService historyFilterDateRangeService)
    {
      _historyFilterSettingsStorage = historyFilterSettingsStorage;
      _historyFilterDateRangeService = historyFilterDateRangeService;
      _historyFilterSettingsStorage.PeriodChangedForAll += RaiseChanged;
    }

    public bool MatchesTheFilter(IClosingLightDeal item)
    {
      // Until the date range service is ready, every deal is rejected instead of being tested
      // against a range.
      return _historyFilterDateRangeService.IsReady && _historyFilterDateRangeService.IsWithinRange(_historyFilterSettingsStorage.CurrentAllSymbolsSettings, item.ExecutionTimeUtc);
    }

    public event Action Changed;

    private void RaiseChanged()
    {
      Changed.Raise();
    }

    public void Dispose()
    {
      _historyFilterSettingsStorage.PeriodChangedForAll -= RaiseChanged;
    }
  }
}
