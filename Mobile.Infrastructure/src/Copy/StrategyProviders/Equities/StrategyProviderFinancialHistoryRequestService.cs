/*
 * Loads one strategy provider's equity history, from the start of a chosen ROI period up to now.
 * It sends a single financial-history request through the CId communicator and maps the
 * commission-adjusted entries to Equity values. For the Max period the start is the provider's
 * trader registration time. For other periods, the period calculator derives the start from the
 * server UTC date. Each failed step (cancellation, no server time, no start date, an unsuccessful
 * reply) returns null rather than throwing. A per-instance cancellation source, cancelled in
 * Dispose, is what the readiness wait and the send actually observe.
 */
namespace Mobile.Infrastructure.Copy.StrategyProviders.Equities
{
    using Core.Container.Attributes;
    using Core.Protobuf.Common.Extensions;
    using Core.Protobuf.JavaMirror.Messages;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Core.Tools.Threading.Asserts;
    using Core.Tools.Time;
    using Mobile.Domain.Application.Ready;
    using Mobile.Domain.CId.Authentication;
    using Mobile.Domain.Connection.Tasks;
    using Mobile.Domain.Copy.Equity;
    using Mobile.Domain.Copy.Roi;
    using Mobile.Domain.Copy.StrategyProviders;
    using Mobile.Domain.Copy.StrategyProviders.Equity;
    using Mobile.Domain.Copy.StrategyProviders.Roi;
    using Mobile.Domain.Extensions;
    using Mobile.Domain.Instrumentation;
    using Mobile.Domain.Time;
    using Mobile.Infrastructure.Server.Copy;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    [Export(InstanceKind.LifetimeScopeDependency, "Copy", contracts: typeof(IStrategyProviderFinancialHistoryRequestService))]
    public sealed class StrategyProviderFinancialHistoryRequestService : ReadyStatusWrapper, IStrategyProviderFinancialHistoryRequestService
    {
        private readonly ICIdCommunicator _cidCommunicator;
        private readonly ITimeService _timeService;
        /// <summary>
        /// Token of the per-instance source. It is passed to the readiness wait and the send, so
        /// Dispose, not the caller, ends work in flight.
        /// </summary>
        private readonly CancellationToken _instanceCancellationToken;
        private readonly CancellationTokenSource _instanceCancellationTokenSource;
        private readonly IStrategyRoiPeriodDateCalculator _strategyRoiPeriodDateCalculator;

        public StrategyProviderFinancialHistoryRequestService(ICIdCommunicator cidCommunicator, ITimeService timeService, IStrategyRoiPeriodDateCalculator strategyRoiPeriodDateCalculator)
            : base(cidCommunicator, timeService)
        {
            _cidCommunicator = cidCommunicator;
            _timeService = timeService;
            _strategyRoiPeriodDateCalculator = strategyRoiPeriodDateCalculator;

            _instanceCancellationTokenSource = new CancellationTokenSource();
            _instanceCancellationToken = _instanceCancellationTokenSource.Token;
        }

        public async Task<Equity[]?> LoadFinancialHistoryAsync(IStrategyProvider strategyProvider, StrategyRoiPeriod strategyRoiPeriod, IPublicCancellationToken cancellationToken)
        {
            // The method asserts it runs on the main thread.
            ThreadAssert.IsMain();

            await _cidCommunicator.ReadyAsync(_instanceCancellationToken)
                .HandleCancellation();

            // The caller's token is checked only here. Cancelling it later does not stop the
            // request that follows.
            if (_instanceCancellationToken.IsCancellationRequested || cancellationToken.IsCanceled)
            {
                return null;
            }

            if (_timeService.ServerUtcNow is null)
            {
                return null;
            }

            var currentDate = _timeService.ServerUtcNow.Value.Date;
            // With Max and no Details or no registration time, firstRequest is null and the method
            // returns null below.
            var firstRequest = strategyRoiPeriod == StrategyRoiPeriod.Max
                ? strategyProvider.Details?.TraderRegistrationUtcTime
                : _strategyRoiPeriodDateCalculator.CalculateStartDate(currentDate.Date, strategyRoiPeriod);

            if (firstRequest is null)
            {
                return null;
            }

            // The start is cut to midnight before conversion to Unix milliseconds, so a start at
            // 14:30 becomes 00:00 of that day.
            var request = new ProtoJMGetProviderFinancialHistoryReq
            {
                FromTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(firstRequest.Value.Date),
                StrategyProviderId = strategyProvider.Id
            };

            RequestResult<ProtoJMGetProviderFinancialHistoryRes>? requestResult = await _cidCommunicator
                    .SendRequestAsTask<ProtoJMGetProviderFinancialHistoryRes>(request, _instanceCancellationToken)
                    .HandleCancellation();

            // A null result and a result with Succeed false both give null to the caller.
            if (requestResult?.Succeed != true)
            {
                return null;
            }

            var translated = TranslateResponse(requestResult.Response);

            return translated;
        }

        private Equity[] TranslateResponse(ProtoJMGetProviderFinancialHistoryRes response)
        {
            // Each entry keeps the response's order. Its millisecond timestamp becomes a DateTime,
            // and its four amounts are converted from cents to money.
            return response.FinancialHistoryCommissionAdjusted.Select(
                entry => new Equity(
                       UnixTimeFormatHelper.GetDateTimeFromMilliseconds(entry.Timestamp),
                       entry.Equity.ToMoneyFromCents(),
                       entry.Balance.ToMoneyFromCents(),
                       entry.MinEquity.ToMoneyFromCents(),
                       entry.MaxEquity.ToMoneyFromCents()))
                .ToArray();
        }

        public override void Dispose()
        {
            // Cancels the instance source first, so a pending readiness wait or send sees
            // cancellation before the base class is disposed.
            _instanceCancellationTokenSource.CancelAndDispose();

            base.Dispose();
        }
    }
}
