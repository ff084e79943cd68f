/*
 * Stores a boolean as an int of 0 or 1 so Interlocked operations can read and swap it atomically.
 */
using System.Threading;

namespace Core.Tools.Threading
{
    public class InterlockedBoolean
    {
        public InterlockedBoolean(bool initialValue = false)
        {
            _value = initialValue ? 1 : 0;
        }

        private int _value;
        public bool Value => _value == 1;

        public bool Set(bool newValue)
        {
            // Returns the previous value, not the new one.
            return Interlocked.Exchange(ref _value, newValue ? 1 : 0) == 1;
        }
        
        public bool CompareExchange(bool newValue, bool comparand)
        {
            // Writes newValue only if the current value equals comparand; the return is the
            // previous value, so the swap happened exactly when it equals comparand.
            return Interlocked.CompareExchange(ref _value, newValue ? 1 : 0, comparand ? 1 : 0) == 1;
        }
    }
}
