/*
 * Checks small building blocks for change notification and shared lifetime: a variable value
 * source, a cached value source, promises and a keyed reference counter. Each test drives one
 * object directly and counts handler calls or compares results. The nested classes give a cached
 * source whose recalculations can be counted and a value whose disposal can be seen.
 */
using System;
using Core.Tools.Threading;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.ReferenceCounter;
using Mobile.Domain.ValueSources;
using Xunit;

namespace Mobile.Tests.Domain
{
    public class EventTests
    {
        [Fact]
        public void A_variable_value_source_raises_invalidated_only_on_a_change()
        {
            var source = new VariableValueSource<int>(1);
            var raised = 0;
            source.Invalidated += () => raised++;

            // Setting the value it already holds raises nothing. Only the change to 2 raises
            // Invalidated, so the count is one.
            source.SetValue(1);
            source.SetValue(2);

            Assert.Equal(1, raised);
            Assert.Equal(2, source.Value);
        }

        [Fact]
        public void A_cached_value_is_recalculated_after_invalidation()
        {
            var source = new CountingValueSource();

            // The first read computes 1 and the second is served from the cache. After Invalidate
            // the next read computes again and gives 2.
            Assert.Equal(1, source.Value);
            Assert.Equal(1, source.Value);
            source.InvalidateNow();
            Assert.Equal(2, source.Value);
        }

        [Fact]
        public void A_promise_completes_once_and_reaches_late_subscribers()
        {
            var promise = new Promise<PromiseResult>();
            PromiseResult early = null;
            promise.Completed += result => early = result;

            // The second RaiseCompleted is ignored, so the result stays Success.
            promise.RaiseCompleted(PromiseResult.Success);
            promise.RaiseCompleted(PromiseResult.Failure);
            PromiseResult late = null;
            // This handler is added after completion and is still called with the stored result.
            promise.Completed += result => late = result;

            Assert.Same(PromiseResult.Success, early);
            Assert.Same(PromiseResult.Success, late);
        }

        [Fact]
        public void A_promise_completes_the_handlers_added_through_a_base_result_type_and_through_its_own()
        {
            // As a chart source ends its load: OnSuccess adds a handler of the promise's own type, then the base class adds
            // one of the base result type through the covariant interface.
            var promise = new Promise<ServerResult>();
            ServerResult own = null;
            PromiseResult asBase = null;
            // OnSuccess registers a handler of type ServerResult. The cast adds one typed by the
            // base PromiseResult through the covariant interface. A single RaiseCompleted must
            // reach both with the same instance.
            promise.OnSuccess(result => own = result);
            ((IPromise<PromiseResult>)promise).Completed += result => asBase = result;

            var completed = new ServerResult();
            promise.RaiseCompleted(completed);

            Assert.Same(completed, own);
            Assert.Same(completed, asBase);
        }

        [Fact]
        public void A_shared_value_is_disposed_when_its_last_reference_is()
        {
            var created = 0;
            // The factory counts creations, which shows that a second GetOrCreate for the same key
            // shares the existing value.
            var counter = new ReferenceCounter<string, DisposableValue>(key => { created++; return new DisposableValue(); });

            var first = counter.GetOrCreate("EURUSD");
            var second = counter.GetOrCreate("EURUSD");
            // Disposing one of two references keeps the value alive. Disposing the last one
            // disposes the value and removes its key.
            first.Dispose();

            Assert.Equal(1, created);
            Assert.False(second.Value.IsDisposed);
            second.Dispose();
            Assert.True(second.Value.IsDisposed);
            Assert.Empty(counter.Keys);
        }

        /// <summary>
        /// Each recalculation returns the next count, so the value shows how many times
        /// CalculateValue ran.
        /// </summary>
        private sealed class CountingValueSource : ValueSource<int>
        {
            private int _calculations;

            public CountingValueSource() : base(ThreadKind.Main)
            {
            }

            /// <summary>
            /// Exposes the protected Invalidate to the tests.
            /// </summary>
            public void InvalidateNow() => Invalidate();

            protected override int CalculateValue() => ++_calculations;
        }

        private sealed class DisposableValue : IDisposable
        {
            public bool IsDisposed { get; private set; }

            public void Dispose() => IsDisposed = true;
        }
    }
}
