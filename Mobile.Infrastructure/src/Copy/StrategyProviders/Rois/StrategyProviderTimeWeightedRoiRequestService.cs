/*
 * Batches time-weighted ROI requests for strategy providers. Each LoadRoiAsync call queues a
 * context holding its own TaskCompletionSource and returns that task. It also schedules at most
 * one processing pass on the main-thread dispatcher. A pass takes the contexts that share the
 * oldest queued period, sends one request for their distinct provider ids, groups the reply by
 * provider and completes each context. Cancellation, missing server time, an unsuccessful reply or
 * an exception completes the batch with null instead of faulting. When a pass ends, the flag is
 * reset and another pass is scheduled if contexts remain, so one period is served at a time in
 * queue order.
 */
namespace Mobile.Infrastructure.Copy.StrategyProviders.Rois
{
    using Core.Binding;
    using Core.Container.Attributes;
    using Core.Protobuf.Common.Extensions;
    using Core.Protobuf.JavaMirror.Messages;
    using Core.Tools;
    using Core.Tools.Cancellation;
    using Core.Tools.Extensions;
    using Core.Tools.Threading;
    using Core.Tools.Threading.Asserts;
    using Core.Tools.Time;
    using Mobile.Domain.Application.Ready;
    using Mobile.Domain.CId.Authentication;
    using Mobile.Domain.Connection.Tasks;
    using Mobile.Domain.Copy.Roi;
    using Mobile.Domain.Copy.StrategyProviders;
    using Mobile.Domain.Copy.StrategyProviders.Roi;
    using Mobile.Domain.Extensions;
    using Mobile.Domain.Instrumentation;
    using Mobile.Domain.Time;
    using Mobile.Infrastructure.Server.Copy;
    using Mobile.Infrastructure.Translators;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    [Export(InstanceKind.LifetimeScopeDependency, "Copy", contracts: typeof(IStrategyProviderTimeWeightedRoiRequestService))]
    public sealed class StrategyProviderTimeWeightedRoiRequestService : ReadyStatusWrapper, IStrategyProviderTimeWeightedRoiRequestService
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly ITimeService _timeService;
        private readonly CancellationToken _instanceCancellationToken;
        private readonly CancellationTokenSource _instanceCancellationTokenSource;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IStrategyProviderTimeWeightedRoiTranslator _roiTranslator;
        /// <summary>
        /// Pending contexts in arrival order. Each pass takes its batch from here.
        /// </summary>
        private readonly List<StrategyProviderRoiRequestContext> _requestContexts = new List<StrategyProviderRoiRequestContext>();

        private readonly IStrategyRoiPeriodDateCalculator _strategyRoiPeriodDateCalculator;
        /// <summary>
        /// Set when a pass is queued and cleared in that pass's finally block, so at most one pass
        /// is queued or running.
        /// </summary>
        private bool _isProcessingAlreadyScheduled;

        public StrategyProviderTimeWeightedRoiRequestService(
            ICIdCommunicator cIdCommunicator,
            IStrategyProviderTimeWeightedRoiTranslator roiTranslator,
            IMainThreadDispatcher mainThreadDispatcher,
            ITimeService timeService,
            IStrategyRoiPeriodDateCalculator strategyRoiPeriodDateCalculator)
            : base(cIdCommunicator, timeService)
        {
            _cIdCommunicator = cIdCommunicator;
            _roiTranslator = roiTranslator;
            _mainThreadDispatcher = mainThreadDispatcher;
            _timeService = timeService;
            _strategyRoiPeriodDateCalculator = strategyRoiPeriodDateCalculator;

            _instanceCancellationTokenSource = new CancellationTokenSource();
            _instanceCancellationToken = _instanceCancellationTokenSource.Token;
        }

        /// <summary>
        /// Returns the list itself, not a snapshot, so it reflects later adds and removals.
        /// </summary>
        internal IEnumerable<StrategyProviderRoiRequestContext> RequestContextsInternal => _requestContexts;

        public Task<ITimeWeightedRoi[]?> LoadRoiAsync(
            IStrategyProvider strategyProvider,
            StrategyRoiPeriod strategyRoiPeriod,
            IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            var requestContext = new StrategyProviderRoiRequestContext(
                strategyProvider.Id,
                strategyRoiPeriod,
                strategyProvider.Details?.TraderRegistrationUtcTime);

            // Cancelling the caller's token completes the task with null right away. The context
            // still stays queued and is sent with its batch, and the later TrySetResult on the
            // completed source does nothing.
            cancellationToken.Register(() => requestContext.TaskCompletionSource.TrySetResult(null));

            _requestContexts.Add(requestContext);

            ScheduleProcessing();

            return requestContext.TaskCompletionSource.Task;
        }

        private void ScheduleProcessing()
        {
            ThreadAssert.IsMain();

            // Nothing to do if the queue is empty or a pass is already pending.
            if (_requestContexts.IsEmpty() || _isProcessingAlreadyScheduled)
            {
                return;
            }

            _isProcessingAlreadyScheduled = true;

            // The returned task is discarded. Completion is signalled through the contexts'
            // sources, and the dispatch itself is tied to the instance token.
            _ = _mainThreadDispatcher.ExecuteAsync(ProcessNext, DispatcherPriority.Normal, _instanceCancellationToken);
        }

        /// <summary>
        /// This method is async void, so the catch turns any exception from Process into null
        /// results instead of letting it escape the dispatcher callback.
        /// </summary>
        private async void ProcessNext()
        {
            var requestsContextsToProcess = GetRequestsToProcess();

            try
            {
                await Process(requestsContextsToProcess);
            }
            catch (Exception)
            {
                FailRequests(requestsContextsToProcess);
            }
            finally
            {
                // The flag is reset before rescheduling. Otherwise ScheduleProcessing would see
                // this pass as still pending and contexts queued meanwhile would wait forever.
                _isProcessingAlreadyScheduled = false;

                ScheduleProcessing();
            }
        }

        private IReadOnlyCollection<StrategyProviderRoiRequestContext> GetRequestsToProcess()
        {
            var firstRequest = _requestContexts.First();
            var strategyRoiPeriod = firstRequest.StrategyRoiPeriod;

            // The batch is every queued context with the first context's period. For a queue of
            // A/P, B/Max, C/P, this pass sends A and C together and B waits for the next pass.
            return _requestContexts.RemoveMatchingItems(c => c.StrategyRoiPeriod == strategyRoiPeriod);
        }

        private async Task Process(IReadOnlyCollection<StrategyProviderRoiRequestContext> requestContexts)
        {
            ThreadAssert.IsMain();

            // GetRequestsToProcess always includes the first queued context, so this only fails if
            // the pass started with an empty queue.
            if (requestContexts.Count == 0)
            {
                throw new ArgumentException("Request contexts must contain at least 1 element", nameof(requestContexts));
            }

            await _cIdCommunicator.ReadyAsync(_instanceCancellationToken)
                .HandleCancellation();

            if (_instanceCancellationToken.IsCancellationRequested)
            {
                FailRequests(requestContexts);

                return;
            }

            // For non-Max periods, GetDateFromAsTimeStamp needs server time and calls NotNull on
            // it. Checking here fails the batch with null instead.
            if (_timeService.ServerUtcNow.HasValue == false)
            {
                FailRequests(requestContexts);

                return;
            }

            var request = CreateRequest(requestContexts);

            RequestResult<ProtoJMTWRoiByProviderRes>? requestResult = await _cIdCommunicator.SendRequestAsTask<ProtoJMTWRoiByProviderRes>(request, _instanceCancellationToken)
                .HandleCancellation();

            // A null result after cancellation, or an unsuccessful reply, fails the whole batch.
            if (_instanceCancellationToken.IsCancellationRequested || requestResult?.Succeed != true)
            {
                FailRequests(requestContexts);

                return;
            }

            var translatedRois = TranslateResponse(requestResult.Response);

            ApplyResultsAndFinishRequests(requestContexts, translatedRois);
        }

        private static void ApplyResultsAndFinishRequests(
            IEnumerable<StrategyProviderRoiRequestContext> requestContexts,
            IDictionary<long, ITimeWeightedRoi[]> translatedRois)
        {
            foreach (var requestContext in requestContexts)
            {
                // A provider absent from the reply gets an empty array, so callers can tell "no
                // data" (empty) from failure (null).
                if (translatedRois.TryGetValue(requestContext.StrategyProviderId, out var rois) == false)
                {
                    rois = Array.Empty<ITimeWeightedRoi>();
                }

                requestContext.TaskCompletionSource.TrySetResult(rois);
            }
        }

        private static void FailRequests(IEnumerable<StrategyProviderRoiRequestContext> requestContexts)
        {
            foreach (var requestContext in requestContexts)
            {
                requestContext.TaskCompletionSource.TrySetResult(null);
            }
        }

        private IDictionary<long, ITimeWeightedRoi[]> TranslateResponse(ProtoJMTWRoiByProviderRes response)
        {
            // Gives one entry per provider id, with that provider's rows sorted by ascending
            // timestamp and each row translated to a domain ROI.
            return response.Roi.GroupBy(r => r.StrategyProviderId)
                .Select(
                    group =>
                        new
                        {
                            StrategyProviderId = group.Key,
                            Rois = group.OrderBy(provider => provider.Timestamp)
                                .Select(_roiTranslator.ToDomain)
                                .ToArray()
                        })
                .ToDictionary(pair => pair.StrategyProviderId, pair => pair.Rois);
        }

        private ProtoJMTWRoiByProviderReq CreateRequest(IReadOnlyCollection<StrategyProviderRoiRequestContext> requestContexts)
        {
            return new ProtoJMTWRoiByProviderReq
            {
                FromTimestamp = GetDateFromAsTimeStamp(requestContexts),
                StrategyProviderId = requestContexts.Select(item => item.StrategyProviderId).Distinct().ToArray()
            };
        }

        private long GetDateFromAsTimeStamp(IReadOnlyCollection<StrategyProviderRoiRequestContext> requestsContexts)
        {
            var firstRequest = requestsContexts.First();
            // Every context in the batch has the same period, so the first context's period
            // decides the start. Max uses the earliest registration time in the batch; any other
            // period is computed from server time.
            DateTime fromDate =
                firstRequest.StrategyRoiPeriod == StrategyRoiPeriod.Max
                    ? GetMinDateFrom(requestsContexts)
                    : _strategyRoiPeriodDateCalculator.CalculateStartDate(_timeService.ServerUtcNow.NotNull(), firstRequest.StrategyRoiPeriod);

            return UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(fromDate.Date);
        }

        private static DateTime GetMinDateFrom(IEnumerable<StrategyProviderRoiRequestContext> requestContexts)
        {
            // Contexts with no registration time are skipped. They still share the start taken
            // from the earliest known registration.
            return requestContexts.Where(c => c.TraderRegistrationUtcDateTime.HasValue).Min(c => c.TraderRegistrationUtcDateTime.NotNull());
        }

        public override void Dispose()
        {
            // Cancels in-flight work first, then completes every still-queued context with null. A
            // batch already taken from the queue completes through Process.
            _instanceCancellationTokenSource.CancelAndDispose();
            FailRequests(_requestContexts);

            base.Dispose();
        }
    }
}
