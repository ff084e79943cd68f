using System;

namespace Core.Binding.Core
{
    public interface IMvxUIThreadDispatcher
    {
        /// <summary>
        /// Runs the action with its argument on the UI thread: at once when called there, else queued.
        /// </summary>
        void RequestUIThreadAction<T>(Action<T> action, T argument);
    }
}
