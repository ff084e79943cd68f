/*
 * Checks that a weak subscription to a collection's CollectionChanged neither keeps its subscriber
 * alive nor delivers events after it is disposed.
 */
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Runtime.CompilerServices;
using Core.Binding.WeakSubscription;
using Xunit;

namespace Mobile.Tests.Binding
{
    public class WeakSubscriptionTests
    {
        private sealed class Subscriber
        {
            public int Calls;

            public void OnChanged(object sender, NotifyCollectionChangedEventArgs args) => Calls++;
        }

        /// <summary>
        /// Without inlining, the subscriber lives only in this call's frame, so once the call
        /// returns only the weak subscription refers to it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static WeakReference Subscribe(ObservableCollection<int> source)
        {
            var subscriber = new Subscriber();
            source.WeakSubscribe(subscriber.OnChanged);
            return new WeakReference(subscriber);
        }

        [Fact]
        public void SubscriptionDoesNotKeepSubscriberAlive()
        {
            var source = new ObservableCollection<int>();
            var subscriber = Subscribe(source);

            // Collecting, waiting for finalizers and collecting again makes sure the subscriber is
            // gone before the check.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();

            Assert.False(subscriber.IsAlive);
            // Raising the event after the subscriber has been collected must not throw.
            source.Add(1);
        }

        [Fact]
        public void LiveSubscriberGetsEventsUntilDisposed()
        {
            var source = new ObservableCollection<int>();
            var subscriber = new Subscriber();
            var subscription = source.WeakSubscribe(subscriber.OnChanged);

            source.Add(1);
            subscription.Dispose();
            // Raised after Dispose, so it never reaches the handler and the count stays at 1.
            source.Add(2);

            Assert.Equal(1, subscriber.Calls);
        }
    }
}
