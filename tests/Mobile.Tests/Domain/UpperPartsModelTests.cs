/*
 * Checks a mix of domain pieces: the adapter that turns a promise-based request into a task,
 * growth of a numeric data series, reading the all-time return from strategy details, and one-time
 * async initialization. The request tests use senders that return a promise the test controls, so
 * the test decides when and how each request ends.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Tools.Cancellation;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.DataSeries;
using Mobile.Domain.Promises;
using Mobile.Domain.Services.Files;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class UpperPartsModelTests
    {
        /// <summary>
        /// Returns the same promise for every request, so the test can complete it after the task
        /// exists.
        /// </summary>
        private sealed class PromiseSender : IRequestAsPromiseSender
        {
            public Promise<PromiseResultWithResponse> Promise { get; } = new Promise<PromiseResultWithResponse>();

            public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null) => Promise;
        }

        /// <summary>
        /// Counts how many times InitializeAsync runs. It completes synchronously.
        /// </summary>
        private sealed class CountingInitialization : AsyncInitializationObject
        {
            public int Runs { get; private set; }

            protected override Task InitializeAsync(IPublicCancellationToken cancellationToken)
            {
                Runs++;
                return Task.CompletedTask;
            }
        }

        [Fact]
        public async Task A_request_task_ends_with_the_promise_result()
        {
            var sender = new PromiseSender();
            // The second constructor argument is passed as null.
            var task = new RequestAsTaskSenderAdapter(sender, null).SendRequestAsTask<string>(new object(), CancellationToken.None);

            // The task stays pending until the promise completes. The promise's Succeed and
            // Response then carry over into the task's result.
            Assert.False(task.IsCompleted);
            sender.Promise.RaiseCompleted(new PromiseResultWithResponse(true, "pong", null));

            var result = await task;
            Assert.True(result.Succeed);
            Assert.Equal("pong", result.Response);
        }

        [Fact]
        public async Task A_cancelled_request_cancels_the_task()
        {
            var source = new CancellationTokenSource();
            // The promise and the request share one token. Cancelling it ends the awaited task
            // with an OperationCanceledException or a subclass, which is why ThrowsAnyAsync is
            // used.
            var promise = new Promise<PromiseResultWithResponse>(source.Token);
            var adapterTask = new RequestAsTaskSenderAdapter(new DelegatingSender(promise), null)
                .SendRequestAsTask<string>(new object(), source.Token);

            source.Cancel();

            await Assert.ThrowsAnyAsync<OperationCanceledException>(() => adapterTask);
        }

        /// <summary>
        /// Returns a promise built outside the sender, here one tied to a cancellation token.
        /// </summary>
        private sealed class DelegatingSender : IRequestAsPromiseSender
        {
            private readonly IPromise<PromiseResultWithResponse> _promise;

            public DelegatingSender(IPromise<PromiseResultWithResponse> promise) => _promise = promise;

            public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null) => _promise;
        }

        [Fact]
        public void Writing_past_the_end_grows_the_series()
        {
            var series = new NumericDataSeries();
            var changedIndex = -1;
            series.ValueChanged += (_, index) => changedIndex = index;

            // Writing at index 2 of an empty series fills indexes 0 and 1 with 0.0 and makes Count
            // 3. ValueChanged reports the written index.
            series[2] = 5.0;

            Assert.Equal(3, series.Count);
            Assert.Equal(0.0, series[0]);
            Assert.Equal(5.0, series.LastValue);
            Assert.Equal(2, changedIndex);
        }

        [Fact]
        public void All_time_return_is_read_from_the_all_life_period()
        {
            // Local helper that varies only the period returns and fixes every other argument.
            StrategyProviderDetails Create(params PeriodTWRoi[] rois) => new StrategyProviderDetails(0, 0, "USD", 2, null, 100, true, false, 1,
                "plant", "live", 0, null, null, 0, 0, DateTime.UtcNow, DateTime.UtcNow, rois, null, default(PlantStatus),
                PrivacySettings.Public, Visibility.Public);

            // Only the AllLife entry counts: 12.5 when it is present, and 0 when the list holds
            // only a monthly return.
            Assert.Equal(12.5m, Create(new PeriodTWRoi(StrategyRoiPeriod.Month, 3m), new PeriodTWRoi(StrategyRoiPeriod.AllLife, 12.5m)).ProviderAllTimeTwroi);
            Assert.Equal(0m, Create(new PeriodTWRoi(StrategyRoiPeriod.Month, 3m)).ProviderAllTimeTwroi);
        }

        [Fact]
        public async Task Initialization_runs_once()
        {
            var initialization = new CountingInitialization();

            // The second Initialize call does not run InitializeAsync again.
            await initialization.Initialize(null);
            await initialization.Initialize(null);

            Assert.True(initialization.IsInitialized);
            Assert.Equal(1, initialization.Runs);
        }
    }
}
