using System;

namespace Core.Tools.Callbacks
{
    /// <summary>
    /// Calls a typed callback with an untyped response and its command id. Wrappers of the same
    /// callback are equal.
    /// </summary>
    public class CallbackWithCmdIdWrapper<T> : ICallbackWithCmdIdWrapper
    {
        private readonly Action<T, string> _callback;

        public CallbackWithCmdIdWrapper(Action<T, string> callback)
        {
            _callback = callback;
        }

        public void Invoke(object response, string cmdId)
        {
            _callback((T)response, cmdId);
        }

        public override bool Equals(object obj)
        {
            return obj is CallbackWithCmdIdWrapper<T> other && Equals(_callback, other._callback);
        }

        public override int GetHashCode()
        {
            return _callback.GetHashCode();
        }
    }
}
