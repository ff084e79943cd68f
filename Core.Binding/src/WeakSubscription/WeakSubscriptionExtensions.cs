/*
 * Lets a source notify a handler without keeping the handler's object alive. The source holds a
 * strong relay closure, the relay holds a WeakEventSubscription, and that holds the handler's
 * target only through a WeakReference plus the MethodInfo to call. The relay removes itself when
 * Invoke reports that the subscriber is gone or the token was disposed.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;

namespace Core.Binding.WeakSubscription
{
    /// <summary>
    /// Subscriptions that hold the handler's target weakly: the source does not keep the subscriber
    /// alive. Once the subscriber is collected, the next event removes the subscription. Disposing the
    /// returned token unsubscribes.
    /// </summary>
    public static class WeakSubscriptionExtensions
    {
        public static IDisposable WeakSubscribe(this INotifyCollectionChanged source, EventHandler<NotifyCollectionChangedEventArgs> handler)
        {
            var subscription = new WeakEventSubscription<NotifyCollectionChangedEventArgs>(handler);
            // Declared before it is assigned, so the lambda can refer to itself when removing
            // itself from the event.
            NotifyCollectionChangedEventHandler relay = null;
            relay = (sender, args) =>
            {
                if (!subscription.Invoke(sender, args))
                {
                    source.CollectionChanged -= relay;
                }
            };
            source.CollectionChanged += relay;
            // Set after subscribing; Invoke treats a missing Unsubscribe as disposed.
            subscription.Unsubscribe = () => source.CollectionChanged -= relay;
            return subscription;
        }

        public static IDisposable WeakSubscribe(this INotifyPropertyChanged source, EventHandler<PropertyChangedEventArgs> handler)
        {
            var subscription = new WeakEventSubscription<PropertyChangedEventArgs>(handler);
            PropertyChangedEventHandler relay = null;
            relay = (sender, args) =>
            {
                if (!subscription.Invoke(sender, args))
                {
                    source.PropertyChanged -= relay;
                }
            };
            source.PropertyChanged += relay;
            subscription.Unsubscribe = () => source.PropertyChanged -= relay;
            return subscription;
        }

        private sealed class WeakEventSubscription<TArgs> : IDisposable
        {
            private readonly WeakReference<object> _target;
            private readonly MethodInfo _method;
            private readonly EventHandler<TArgs> _staticHandler;

            public WeakEventSubscription(EventHandler<TArgs> handler)
            {
                if (handler == null)
                {
                    throw new ArgumentNullException(nameof(handler));
                }

                // A static method has no target that could be collected, so it is held strongly
                // and never expires.
                if (handler.Target == null)
                {
                    _staticHandler = handler;
                    return;
                }

                _target = new WeakReference<object>(handler.Target);
                _method = handler.Method;
            }

            public Action Unsubscribe { get; set; }

            /// <summary>
            /// False when the subscriber is gone or the subscription was disposed.
            /// </summary>
            public bool Invoke(object sender, TArgs args)
            {
                // This covers both disposal and a target already lost; the relay then removes
                // itself.
                if (Unsubscribe == null)
                {
                    return false;
                }

                if (_staticHandler != null)
                {
                    _staticHandler(sender, args);
                    return true;
                }

                // Once the target is collected, clearing Unsubscribe makes Dispose a no-op,
                // because the relay detaches itself when this returns false. While the target
                // lives, a new delegate is bound to it on each event.
                if (!_target.TryGetTarget(out var target))
                {
                    Unsubscribe = null;
                    return false;
                }

                ((EventHandler<TArgs>)Delegate.CreateDelegate(typeof(EventHandler<TArgs>), target, _method))(sender, args);
                return true;
            }

            public void Dispose()
            {
                // Unsubscribe is read and cleared before it runs, so disposing twice detaches only
                // once, and a late event sees the subscription as gone.
                var unsubscribe = Unsubscribe;
                Unsubscribe = null;
                unsubscribe?.Invoke();
            }
        }
    }
}
