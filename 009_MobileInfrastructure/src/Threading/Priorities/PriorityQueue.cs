using System;
using System.Collections.Generic;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Threading.Priorities
{
	public class PriorityQueue<T>
	{
		private readonly Queue<T> _lowPriorityQueue = new Queue<T>();
		private readonly Queue<T> _middlePriorityQueue = new Queue<T>();

		public Int32 Count => _middlePriorityQueue.Count + _lowPriorityQueue.Count;

		public void Enqueue(T item, DispatcherPriority dispatcherPriority)
		{
			GetQueueByPriority(dispatcherPriority).Enqueue(item);
		}

		/// <summary>
		/// Middle items always come out before low ones, in FIFO order within each level. Throws
		/// InvalidOperationException when both queues are empty.
		/// </summary>
		public T Dequeue(out DispatcherPriority priority)
		{
			if (_middlePriorityQueue.Count > 0)
			{
				priority = DispatcherPriority.Middle;
				return _middlePriorityQueue.Dequeue();
			}
			else
			{
				priority = DispatcherPriority.Low;
				return _lowPriorityQueue.Dequeue();
			}
		}

		private Queue<T> GetQueueByPriority(DispatcherPriority dispatcherPriority)
		{
			switch (dispatcherPriority)
			{
				case DispatcherPriority.Low:
				{
					return _lowPriorityQueue;
				}

				case DispatcherPriority.Middle:
				{
					return _middlePriorityQueue;
				}

				// Only Low and Middle are stored, and any other priority throws.
				default:
				{
					throw new NotSupportedException($"{dispatcherPriority} is not supported");
				}
			}
		}
	}
}
