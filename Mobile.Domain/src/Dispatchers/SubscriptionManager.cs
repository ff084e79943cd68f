/*
 * Maps message types to arrays of callback wrappers. AddCallback and RemoveCallback take a lock
 * and replace a type's array with a new one instead of changing it. GetCallbacks reads without the
 * lock and returns whichever array is current, and later changes do not alter it. Adding the same
 * wrapper twice stores it twice. Dispose drops every registration.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Core.Tools.Callbacks;
using Core.Tools.Extensions;

namespace Mobile.Domain.Dispatchers
{
	public class SubscriptionManager : ISubscriptionManager, IDisposable
	{
		/// <summary>
		/// One shared empty array. It is returned for types that were never registered and stored
		/// once a type's last callback is removed.
		/// </summary>
		private readonly ICallbackWrapper[] _empty = new ICallbackWrapper[0];
		private readonly ConcurrentDictionary<Type, ICallbackWrapper[]> _subscriptions = new ConcurrentDictionary<Type, ICallbackWrapper[]>();
		private readonly object _sync = new object();

		public void AddCallback(Type messageType, ICallbackWrapper callbackWrapper)
		{
			lock (_sync)
			if (_subscriptions.TryGetValue(messageType, out var callbacks))
			{
				// Copy-on-write: the new array gets the old entries plus the new wrapper at the
				// end, so a caller still iterating the old array is unaffected.
				var newCallbacks = new ICallbackWrapper[callbacks.Length + 1];
				callbacks.CopyTo(newCallbacks, 0);
				newCallbacks[newCallbacks.Length - 1] = callbackWrapper;
				_subscriptions[messageType] = newCallbacks;
			}
			else
			{
				_subscriptions[messageType] = new ICallbackWrapper[] { callbackWrapper };
			}
		}

		public void RemoveCallback(Type messageType, ICallbackWrapper callbackWrapper)
		{
			lock (_sync)
			if (_subscriptions.TryGetValue(messageType, out var callbacks))
			{
				// A negative index means the wrapper is not registered, and the method returns
				// without changing anything.
				var removedIndex = callbacks.IndexOf(callbackWrapper);
				if (removedIndex < 0 || callbacks.Length == 0)
				{
					return;
				}

				if (callbacks.Length == 1)
				{
					_subscriptions[messageType] = _empty;
				}
				else
				{
					// Example: with three callbacks and removedIndex 1, entry 0 is copied first,
					// then entry 2 moves to index 1, leaving two entries.
					var extraSize = callbacks.Length - 1;
					var newCallbacks = new ICallbackWrapper[extraSize];

					if (removedIndex > 0)
					{
						Array.Copy(callbacks, 0, newCallbacks, 0, removedIndex);
					}

					if (removedIndex < callbacks.Length)
					{
						Array.Copy(callbacks, removedIndex + 1, newCallbacks, removedIndex, callbacks.Length - removedIndex - 1);
					}

					_subscriptions[messageType] = newCallbacks;
				}
			}
		}

		/// <summary>
		/// No lock is needed because registered arrays are only ever replaced, never modified.
		/// </summary>
		public IEnumerable<ICallbackWrapper> GetCallbacks(Type messageType)
		{
			if (!_subscriptions.TryGetValue(messageType, out var callbacks))
			{
				return _empty;
			}

			return callbacks;
		}

		public void Dispose()
		{
			_subscriptions.Clear();
		}
	}
}
