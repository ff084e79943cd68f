/*
 * Creates trade-statistics card view models for a symbol context. This singleton holds six
 * services injected once and passes them, together with the caller's context, into every new view
 * model. Nothing is cached, so each Create yields an independent view model. That view model
 * starts loading its statistics in its own constructor and keeps its event subscriptions until it
 * is disposed.
 */
#nullable enable
using Core.Container.Attributes;
using Mobile.Domain.Account;
using Mobile.Domain.Async;
using Mobile.Domain.Context;
using Mobile.Domain.Localization;
using Mobile.Domain.Statistic;
using Mobile.Domain.Time;
using Mobile.ViewModels.TradeWatch.Performance.ServerTradeStatistics;

namespace Mobile.ViewModels.Symbols.Info;

/// <summary>
/// A singleton export: the aggregator, culture service and async operation factory are shared by
/// all cards.
/// </summary>
[Export(InstanceKind.Singleton, typeof(ISymbolOverviewTradeStatisticsCardViewModelFactory))]
public class SymbolOverviewTradeStatisticsCardViewModelFactory : ISymbolOverviewTradeStatisticsCardViewModelFactory
{
 private readonly ICurrentCultureService _currentCultureService;
 private readonly ILocalTimeService _localTimeService;
 private readonly ISingularAsyncOperationFactory _singularAsyncOperationFactory;
 private readonly ISymbolDayStatisticAggregator _symbolDayStatisticAggregator;
 private readonly IServerTradeStatisticsViewModelFactory _tradeStatisticsViewModelFactory;
 private readonly ITradingAccountInfoRepository _tradingAccountInfoRepository;

 public SymbolOverviewTradeStatisticsCardViewModelFactory(
  ISymbolDayStatisticAggregator symbolDayStatisticAggregator,
  IServerTradeStatisticsViewModelFactory tradeStatisticsViewModelFactory,
  ITradingAccountInfoRepository tradingAccountInfoRepository,
  ILocalTimeService localTimeService,
  ISingularAsyncOperationFactory singularAsyncOperationFactory,
  ICurrentCultureService currentCultureService)
 {
     _symbolDayStatisticAggregator = symbolDayStatisticAggregator;
     _tradeStatisticsViewModelFactory = tradeStatisticsViewModelFactory;
     _tradingAccountInfoRepository = tradingAccountInfoRepository;
     _localTimeService = localTimeService;
     _singularAsyncOperationFactory = singularAsyncOperationFactory;
     _currentCultureService = currentCultureService;
 }

 /// <summary>
 /// The view model reads TradingAccountInfo.RegistrationDate in its constructor, so account info
 /// must already be available when Create is called.
 /// </summary>
 public ISymbolOverviewTradeStatisticsCardViewModel Create(ISymbolContext symbolContext)
 {
     return new SymbolOverviewTradeStatisticsCardViewModel(symbolContext, _symbolDayStatisticAggregator, _tradeStatisticsViewModelFactory,
         _tradingAccountInfoRepository, _localTimeService, _singularAsyncOperationFactory, _currentCultureService);
 }
}
