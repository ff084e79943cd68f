/*
 * Two work queues that each run at most one queued action per ExecuteNext call:
 * StatefulWorkQueue<T> stores each action with its argument, and StatelessWorkQueue stores plain
 * actions. Both use ConcurrentQueue, so items run first in, first out and enqueuing from several
 * threads needs no lock; on an empty queue ExecuteNext does nothing.
 */
using System;
using System.Collections.Concurrent;

namespace Core.Tools.Threading.WorkQueue
{
    public class StatefulWorkQueue<T> : IWorkQueue
    {
        private readonly struct Item
        {
            public Item(Action<T> action, T state)
            {
                State = state;
                Action = action;
            }

            public T State { get; }
            public Action<T> Action { get; }
        }

        private readonly ConcurrentQueue<Item> _queue = new ConcurrentQueue<Item>();
        
        public void ExecuteNext()
        {
            if (_queue.TryDequeue(out var item))
            {
                item.Action.Invoke(item.State);
            }
        }

        public void Enqueue(Action<T> work, T state)
        {
            _queue.Enqueue(new Item(work, state));
        }
    }

    public class StatelessWorkQueue : IWorkQueue
    {
        private readonly ConcurrentQueue<Action> _queue = new ConcurrentQueue<Action>();
        
        public void ExecuteNext()
        {
            if (_queue.TryDequeue(out var item))
            {
                item.Invoke();
            }
        } 

        public void Enqueue(Action work)
        {
            _queue.Enqueue(work);
        }
    }
}
