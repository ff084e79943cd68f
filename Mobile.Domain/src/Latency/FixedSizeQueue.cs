/*
 * Bounded queue of latency measurements guarded by one lock. Enqueuing past MaxSize drops the
 * oldest entries, so once the queue is full it keeps the newest MaxSize items in arrival order.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;

namespace Mobile.Domain.Latency
{
	[Export(InstanceKind.Transient, typeof(IFixedSizeQueue))]
	public sealed class FixedSizeQueue : IFixedSizeQueue
	{
		private readonly Queue<ILatencyMeasurement> _queue = new Queue<ILatencyMeasurement>();

		private readonly object _syncObject = new object();

		public FixedSizeQueue(int maxSize)
		{
			MaxSize = maxSize;
		}

		public int MaxSize { get; }

		public int Count
		{
			get
			{
				lock (_syncObject)
				{
					return _queue.Count;
				}
			}
		}

		/// <summary>
		/// Enqueue never lets Count exceed MaxSize, so once the queue is full IsFull stays true
		/// until Dequeue or Clear.
		/// </summary>
		public bool IsFull => Count == MaxSize;

		public bool Any() => _queue.Any();

		public ILatencyMeasurement[] GetItems()
		{
			lock (_syncObject)
			{
				// Returns a copy ordered oldest first, so callers can use it outside the lock.
				return _queue.ToArray();
			}
		}

		public void Enqueue(ILatencyMeasurement value)
		{
			lock (_syncObject)
			{
				_queue.Enqueue(value);
				while (_queue.Count > MaxSize)
				{
					_queue.Dequeue();
				}
			}
		}

		public ILatencyMeasurement Dequeue()
		{
			lock (_syncObject)
			{
				return _queue.Dequeue();
			}
		}

		public void Clear()
		{
			lock (_syncObject)
			{
				_queue.Clear();
			}
		}
	}
}
