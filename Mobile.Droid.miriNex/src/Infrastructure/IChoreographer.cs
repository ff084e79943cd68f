using System;

namespace Mobile.Droid.miriNex.Infrastructure
{
    /// <summary>Runs work once per display frame on the UI thread, for animations.</summary>
    public interface IChoreographer
    {
        /// <summary>Calls the callback at the next frame with the frame time in nanoseconds.</summary>
        void PostFrameCallback(Action<long> callback);

        void RemoveFrameCallback(Action<long> callback);
    }
}
