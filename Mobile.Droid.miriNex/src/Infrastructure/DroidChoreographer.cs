/*
 * Batches frame callbacks on a main-looper handler. The first post after a frame schedules one
 * delayed run, and DoFrame runs and clears every callback queued by then.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Android.OS;

namespace Mobile.Droid.miriNex.Infrastructure
{
    /// <summary>Frames at 60 per second on the main looper; callbacks posted for a frame run once, in order.</summary>
    public class DroidChoreographer : IChoreographer
    {
        private const long FrameMillis = 16;

        private readonly Handler _handler = new Handler(Looper.MainLooper);
        private readonly List<Action<long>> _callbacks = new List<Action<long>>();
        private bool _isFrameScheduled;

        public void PostFrameCallback(Action<long> callback)
        {
            _callbacks.Add(callback);
            if (!_isFrameScheduled)
            {
                _isFrameScheduled = true;
                // Only one run is pending at a time; posts made before it fires join the same
                // frame.
                _handler.PostDelayed(DoFrame, FrameMillis);
            }
        }

        public void RemoveFrameCallback(Action<long> callback) => _callbacks.Remove(callback);

        private void DoFrame()
        {
            // The flag is cleared, and the list copied and emptied, before any callback runs. A
            // callback that posts again therefore lands in the next frame instead of this loop.
            _isFrameScheduled = false;
            // Ticks times nanoseconds per tick: at a Frequency of 10,000,000, each tick is 100 ns.
            var frameTimeNanos = Stopwatch.GetTimestamp() * (1_000_000_000L / Stopwatch.Frequency);
            var callbacks = _callbacks.ToArray();
            _callbacks.Clear();
            foreach (var callback in callbacks)
            {
                callback(frameTimeNanos);
            }
        }
    }
}
