/*
 * Gives a one-shot Stopped notification. Stop marks the item stopped, calls each subscriber once
 * and then drops them all; repeated Stop or Dispose calls do nothing. A handler added after
 * stopping is called at once and is not stored.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Progress
{
    public class ProgressItem : IProgressItem
    {
        private readonly List<Action<IProgressItem>> _subscribers = new List<Action<IProgressItem>>();
        private bool _isStopped;

        public void Stop()
        {
            if (_isStopped)
            {
                return;
            }

            _isStopped = true;
            RaiseStopped();
            _subscribers.Clear();
        }

        private void RaiseStopped()
        {
            // Iterating a copy lets a handler unsubscribe while it is being called without
            // changing the list under the loop.
            var subscribersCopy = _subscribers.ToArray();
            foreach (var subscriber in subscribersCopy)
            {
                subscriber(this);
            }
        }

        public event Action<IProgressItem> Stopped
        {
            add
            {
                if (_isStopped)
                {
                    value(this);
                    return;
                }

                _subscribers.Add(value);
            }
            remove => _subscribers.Remove(value);
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
