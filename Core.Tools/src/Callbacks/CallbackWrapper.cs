using System;

namespace Core.Tools.Callbacks
{
    /// <summary>
    /// Calls a typed callback with an untyped message. Wrappers of the same callback are equal,
    /// so a new wrapper finds the stored one to remove it.
    /// </summary>
    public class CallbackWrapper<T> : ICallbackWrapper
    {
        private readonly Action<T> _callback;

        public CallbackWrapper(Action<T> callback)
        {
            _callback = callback;
        }

        public void Invoke(object response)
        {
            _callback((T)response);
        }

        public override bool Equals(object obj)
        {
            return obj is CallbackWrapper<T> other && Equals(_callback, other._callback);
        }

        public override int GetHashCode()
        {
            return _callback.GetHashCode();
        }
    }
}
