/*
 * Builds all-symbols history filters that share one settings storage and one date range service.
 * Each call returns a new filter that holds its own subscription to the storage, so the caller
 * owns it and must dispose it. The filter for totals is built the same way as the ordinary one.
 */
using Mobile.Domain.Trade.History;

namespace Mobile.ViewModels.Apps.TradeApp.History
{
  public class AllSymbolsHistoryFilterFactory : IHistoryFilterFactory
  {
    private readonly IHistoryFilterDateRangeService _historyFilterDateRangeService;
    private readonly IHistoryFilterSettingsStorage _historyFilterSettingsStorage;

    public AllSymbolsHistoryFilterFactory(IHistoryFilterSettingsStorage historyFilterSettingsStorage, IHistoryFilterDateRangeService historyFilterDateRangeService)
    {
      _historyFilterSettingsStorage = historyFilterSettingsStorage;
      _historyFilterDateRangeService = historyFilterDateRangeService;
    }

    public IHistoryFilter Create()
    {
      return new AllSymbolsHistoryFilter(_historyFilterSettingsStorage, _historyFilterDateRangeService);
    }

    public IHistoryFilter CreateForTotal()
    {
      return Create();
    }
  }
}
