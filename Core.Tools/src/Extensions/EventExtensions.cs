/*
 * Raise methods for Action, EventHandler and PropertyChangedEventHandler delegates. Passing an
 * event field as the argument copies the delegate reference, so the null check and the call both
 * use the same snapshot of the subscribers.
 */
using System;
using System.ComponentModel;

namespace Core.Tools.Extensions
{
    /// <summary>
    /// Invokes an event's delegate when it has subscribers; a null delegate does nothing.
    /// </summary>
    public static class EventExtensions
    {
        public static void Raise(this Action handler)
        {
            handler?.Invoke();
        }

        public static void Raise<T>(this Action<T> handler, T arg)
        {
            handler?.Invoke(arg);
        }

        public static void Raise<T1, T2>(this Action<T1, T2> handler, T1 arg1, T2 arg2)
        {
            handler?.Invoke(arg1, arg2);
        }

        public static void Raise<T1, T2, T3>(this Action<T1, T2, T3> handler, T1 arg1, T2 arg2, T3 arg3)
        {
            handler?.Invoke(arg1, arg2, arg3);
        }

        /// <summary>
        /// Raises with no sender (null) and empty event args.
        /// </summary>
        public static void Raise(this EventHandler handler)
        {
            handler?.Invoke(null, EventArgs.Empty);
        }

        /// <summary>
        /// The sender is the one given; the args are always EventArgs.Empty.
        /// </summary>
        public static void Raise(this EventHandler handler, object sender)
        {
            handler?.Invoke(sender, EventArgs.Empty);
        }

        public static void Raise(this EventHandler handler, object sender, EventArgs args)
        {
            handler?.Invoke(sender, args);
        }

        public static void Raise<T>(this EventHandler<T> handler, object sender, T args)
        {
            handler?.Invoke(sender, args);
        }

        public static void Raise(this PropertyChangedEventHandler handler, object sender, string propertyName)
        {
            // Because ?. short-circuits, the args object is created only when there are
            // subscribers.
            handler?.Invoke(sender, new PropertyChangedEventArgs(propertyName));
        }

        public static void Raise(this PropertyChangedEventHandler handler, object sender, PropertyChangedEventArgs args)
        {
            handler?.Invoke(sender, args);
        }
    }
}
