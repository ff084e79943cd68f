/*
 * Keeps a list of trade statistic items for the current symbol, aggregated from the trader's
 * registration date up to now. Every rebuild goes through one singular async operation. It is
 * started in the constructor and again whenever the aggregator reports a change, the symbol
 * context changes or the culture changes. Each run fetches the aggregated statistic, turns it into
 * a statistics view model through the factory, and publishes that view model's Items. Dispose
 * unhooks all three triggers and disposes the operation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Listeners;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;

namespace Mobile.ViewModels.Symbols.Info;

public sealed class
  SymbolOverviewTradeStatisticsCardViewModel : ViewModel, ISymbolOverviewTradeStatisticsCardViewModel, ICurrentCultureChangedListener
{
 private readonly ICurrentCultureService _currentCultureService;
 private readonly ILocalTimeService _localTimeService;
 private readonly ISingularAsyncOperation _recreateStatisticsItemsAsyncOperation;
 private readonly ISymbolContext _symbolContext;
 private readonly ISymbolDayStatisticAggregator _symbolDayStatisticAggregator;
 /// <summary>
 /// Read once at construction, so later changes to the account info do not move the start of the
 /// period.
 /// </summary>
 private readonly DateTime _traderRegistrationDate;
 private readonly IServerTradeStatisticsViewModelFactory _tradeStatisticsViewModelFactory;
 private IEnumerable<IServerTradeStatisticItemViewModel> _items;

 public SymbolOverviewTradeStatisticsCardViewModel(
  ISymbolContext symbolContext,
  ISymbolDayStatisticAggregator symbolDayStatisticAggregator,
  IServerTradeStatisticsViewModelFactory tradeStatisticsViewModelFactory,
  ITradingAccountInfoRepository tradingAccountInfoRepository,
  ILocalTimeService localTimeService,
  ISingularAsyncOperationFactory singularAsyncOperationFactory,
  ICurrentCultureService currentCultureService)
 {
  _symbolContext = symbolContext;
  _symbolDayStatisticAggregator = symbolDayStatisticAggregator;
  _tradeStatisticsViewModelFactory = tradeStatisticsViewModelFactory;
  _localTimeService = localTimeService;
  _currentCultureService = currentCultureService;
  // Throws if the repository has no TradingAccountInfo at this point.
  _traderRegistrationDate = tradingAccountInfoRepository.TradingAccountInfo.RegistrationDate;
  _symbolDayStatisticAggregator.StatisticChanged += OnStatisticChanged;
  // The operation runs RecreateItems with a cancellation token and is started immediately, so
  // loading begins as soon as the card exists.
  _recreateStatisticsItemsAsyncOperation =
   singularAsyncOperationFactory.Create(nameof(SymbolOverviewTradeStatisticsCardViewModel), RecreateItems);
  _recreateStatisticsItemsAsyncOperation.Start();

  currentCultureService.CurrentCultureChangedEvent.AddListener(
   this, true);
  // A symbol change reuses the statistic handler, because both need the same full rebuild.
  _symbolContext.ValueChanged += OnStatisticChanged;
 }

 public void OnCurrentCultureChanged()
 {
  StartRecreateItems();
 }

 /// <summary>
 /// Null until the first RecreateItems run completes; SetProperty raises the change notification
 /// when the value is set.
 /// </summary>
 public IEnumerable<IServerTradeStatisticItemViewModel> Items
 {
  get => _items;
  private set => SetProperty(ref _items, value);
 }

 private void OnStatisticChanged()
 {
  StartRecreateItems();
 }

 private void StartRecreateItems()
 {
  _recreateStatisticsItemsAsyncOperation.Start();
 }

 /// <summary>
 /// The period runs from the registration date to LocalUtcNow at the time of the run, and the
 /// symbol id is read when the run starts.
 /// </summary>
 private async Task RecreateItems(IPublicCancellationToken cancellationToken)
 {
  var statistic = await _symbolDayStatisticAggregator.GetAggregatedStatisticAsync(
   new Period(_traderRegistrationDate, _localTimeService.LocalUtcNow), _symbolContext.Value.Id,
   cancellationToken);
  // Only the Items of the created view model are kept; the view model itself is not stored.
  var viewModel = _tradeStatisticsViewModelFactory.Create(statistic);
  Items = viewModel.Items;
 }

 public void Dispose()
 {
  _symbolContext.ValueChanged -= OnStatisticChanged;
  _symbolDayStatisticAggregator.StatisticChanged -= OnStatisticChanged;
  _currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);
  _recreateStatisticsItemsAsyncOperation.Dispose();
 }
}
