/*
 * Combines the provider's day statistics up to now with its initial balance. The two loads run at
 * the same time, and the calculator joins the results. A subscription pairs a local callback for
 * execution events with a server-side subscription for the provider. The returned disposable
 * undoes both, local part first.
 */
using System;
using System.Threading.Tasks;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Disposables;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Statistic;
using Mobile.Infrastructure.Server.Statistic;

namespace Mobile.Infrastructure.Repositories.Copy.StrategyProviders.Statistic
{
    /// <summary>
    /// Loads the provider's day statistics up to now together with its initial balance and sums
    /// them. While subscribed, the server sends the provider's execution events, and each one for
    /// the provider's account tells that the statistic may have changed.
    /// </summary>
    public class StrategyProviderStatisticRepository : IStrategyProviderStatisticRepository
    {
        private readonly IStrategyProviderStatisticLoader _loader;
        private readonly ISymbolDayStatisticCalculator _calculator;
        private readonly ICIdCommunicator _cIdCommunicator;

        public StrategyProviderStatisticRepository(IStrategyProviderStatisticLoader loader, ISymbolDayStatisticCalculator calculator,
            ICIdCommunicator cIdCommunicator)
        {
            _loader = loader;
            _calculator = calculator;
            _cIdCommunicator = cIdCommunicator;
        }

        public async Task<IAggregatedSymbolDayStatistic> GetStatisticAsync(IStrategyProvider strategyProvider, DateTime dateFrom, IPublicCancellationToken cancellationToken)
        {
            // The end follows the start's kind: a Local start gets DateTime.Now, and any other
            // kind gets DateTime.UtcNow.
            var dateTo = dateFrom.Kind == DateTimeKind.Local ? DateTime.Now : DateTime.UtcNow;
            // Both tasks start before either is awaited, so the two requests run at the same time.
            var statisticTask = _loader.LoadTradeStatisticAsync(strategyProvider, dateFrom, dateTo, cancellationToken);
            var initialBalanceTask = _loader.LoadInitialBalanceAsync(strategyProvider, cancellationToken);
            return _calculator.Calculate(await statisticTask, await initialBalanceTask);
        }

        public IDisposable SubscribeToStatisticsUpdates(IStrategyProvider strategyProvider, Action onUpdated)
        {
            // The Details reference is taken once here, so replacing strategyProvider.Details
            // later does not change which events match.
            var details = strategyProvider.Details;
            var callback = _cIdCommunicator.RegisterCallback<ProtoJMTradingExecutionEvent>((executionEvent, cmdId) =>
            {
                // An event counts only when both the trader login and the plant id match. Events
                // for other accounts are ignored.
                if (executionEvent.TraderLogin == details.TraderLogin && executionEvent.PlantId == details.PlantId)
                {
                    onUpdated();
                }
            });
            // The local callback is registered before the server subscription is requested, so
            // events that follow the subscription are caught. The request runs without awaiting
            // and without a cancellation token.
            _loader.SubscribeToExecutionEventsAsync(strategyProvider.Id, PublicCancellationToken.None).HandleCancellation();
            return new RelayDisposable(() =>
            {
                // The callback is removed at once. The server unsubscribe is only started, so
                // disposal does not wait for it.
                callback.Dispose();
                _loader.UnsubscribeFromExecutionEventsAsync(strategyProvider.Id, PublicCancellationToken.None).HandleCancellation();
            });
        }
    }
}
