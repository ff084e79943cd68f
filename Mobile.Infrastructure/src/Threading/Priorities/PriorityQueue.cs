using System;
using System.Collections.Generic;
using Core.Tools.Threading;

namespace Mobile.Infrastructure.Threading.Priorities
{
	public class PriorityQueue<T>
	{
		private readonly Queue<T> _lowPriorityQueue = new Queue<T>();
		private readonly Queue<T> _middlePriorityQueue = new Queue<T>();
		private readonly Queue<T> _highPriorityQueue = new Queue<T>();

		public Int32 Count => _highPriorityQueue.Count + _middlePriorityQueue.Count + _lowPriorityQueue.Count;

		public void Enqueue(T item, DispatcherPriority dispatcherPriority)
		{
			GetQueueByPriority(dispatcherPriority).Enqueue(item);
		}

		/// <summary>
		/// High items come out before middle ones and middle before low, in FIFO order within each level. Throws
		/// InvalidOperationException when both queues are empty.
		/// </summary>
		public T Dequeue(out DispatcherPriority priority)
		{
			if (_highPriorityQueue.Count > 0)
			{
				priority = DispatcherPriority.High;
				return _highPriorityQueue.Dequeue();
			}
			else if (_middlePriorityQueue.Count > 0)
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

				case DispatcherPriority.High:
				{
					return _highPriorityQueue;
				}

				// Immediate never reaches the queue; the dispatcher posts it straight to the executor.
				default:
				{
					throw new NotSupportedException($"{dispatcherPriority} is not supported");
				}
			}
		}
	}
}
