/*
 * Funnels actions from any thread into one sequence that a consumer drains with ExecuteNext, one
 * item per call. Each Enqueue stores the work in a queue chosen by kind, one shared stateless
 * queue or one StatefulWorkQueue per state type, and then pushes that queue onto _pendingWorks.
 * ExecuteNext pops one pending entry and runs the next item of the queue it names.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;

namespace Core.Tools.Threading.WorkQueue
{
    public class WorkQueueManager
    {
        private readonly ReaderWriterLockSlim _statefulWorkQueueLock;
        /// <summary>
        /// Holds one entry per enqueued item, pointing at the queue that holds it, so each
        /// ExecuteNext runs exactly one item and the order of entries sets the order across queues.
        /// </summary>
        private readonly ConcurrentQueue<IWorkQueue> _pendingWorks
            = new ConcurrentQueue<IWorkQueue>();
        private readonly Dictionary<Type, IWorkQueue> _statefulWorkQueues = new Dictionary<Type, IWorkQueue>();
        private readonly StatelessWorkQueue _statelessWorkQueue = new StatelessWorkQueue();
        
        public WorkQueueManager()
        {
            _statefulWorkQueueLock = new ReaderWriterLockSlim(LockRecursionPolicy.NoRecursion);
        }
        
        public void Enqueue(Action work)
        {
            _statelessWorkQueue.Enqueue(work);
            _pendingWorks.Enqueue(_statelessWorkQueue);
        }
        
        public void Enqueue<T>(Action<T> work, T state)
        {
            var statefulWorkQueue = GetQueue<T>();
            statefulWorkQueue.Enqueue(work, state);
            _pendingWorks.Enqueue(statefulWorkQueue);
        }
        
        /// <summary>
        /// Double-checked lookup: a read lock serves the common case where the queue exists, then a
        /// write lock checks again, since another thread may have added the queue between the two
        /// locks.
        /// </summary>
        private StatefulWorkQueue<T> GetQueue<T>()
        {
            var type = typeof(T);
            _statefulWorkQueueLock.EnterReadLock();
            try
            {
                if (_statefulWorkQueues.TryGetValue(type, out IWorkQueue statefulWorkQueue))
                {
                    return (StatefulWorkQueue<T>)statefulWorkQueue;
                }
            }
            finally
            {
                _statefulWorkQueueLock.ExitReadLock();
            }


            _statefulWorkQueueLock.EnterWriteLock();
            try
            {
                if (_statefulWorkQueues.TryGetValue(type, out IWorkQueue statefulWorkQueue))
                {
                    return (StatefulWorkQueue<T>)statefulWorkQueue;
                }
                var createdStatefulWorkQueue = new StatefulWorkQueue<T>();
                _statefulWorkQueues[type] = createdStatefulWorkQueue;
                return createdStatefulWorkQueue;
            }
            finally
            {
                _statefulWorkQueueLock.ExitWriteLock();
            }
        }

        public void ExecuteNext()
        {
            if (_pendingWorks.TryDequeue(out var item))
            {
                item.ExecuteNext();
            }
        }
    }
}
