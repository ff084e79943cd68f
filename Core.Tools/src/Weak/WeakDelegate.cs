/*
 * Wraps a delegate so its method can be called later without keeping its target alive. The factory
 * is the public way to build one, because the constructor is internal. Calls go through reflection
 * on the stored MethodInfo.
 */
using System;
using System.Reflection;

namespace Core.Tools.Weak
{
    /// <summary>
    /// Holds a delegate's target weakly. Invoking it after the target was collected does nothing.
    /// Two weak delegates are equal when they wrap the same method on the same target.
    /// </summary>
    public class WeakDelegate
    {
        private readonly global::System.WeakReference<object> _target;
        private readonly MethodInfo _method;
        private readonly bool _isStatic;

        internal WeakDelegate(Delegate source)
        {
            _method = source.Method;
            // A null Target marks a static method, so no weak reference is needed.
            _isStatic = source.Target == null;
            _target = _isStatic ? null : new global::System.WeakReference<object>(source.Target);
        }

        /// <summary>
        /// A static method counts as always alive.
        /// </summary>
        public bool IsAlive => _isStatic || _target.TryGetTarget(out _);

        public object DynamicInvoke(params object[] args)
        {
            if (_isStatic)
            {
                // Exceptions thrown by the method arrive wrapped in TargetInvocationException, as
                // MethodInfo.Invoke does.
                return _method.Invoke(null, args);
            }

            // Once the target is collected, the call is skipped and the result is null.
            return _target.TryGetTarget(out var target) ? _method.Invoke(target, args) : null;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is WeakDelegate other) || other._method != _method || other._isStatic != _isStatic)
            {
                return false;
            }

            if (_isStatic)
            {
                return true;
            }

            // Instance targets compare by reference, and if either target has been collected the
            // result is false.
            return _target.TryGetTarget(out var target) && other._target.TryGetTarget(out var otherTarget)
                   && ReferenceEquals(target, otherTarget);
        }

        public override int GetHashCode()
        {
            // Hashes the method only, so weak delegates that are equal always share a hash.
            return _method.GetHashCode();
        }
    }

    public static class WeakDelegateFactory
    {
        public static WeakDelegate Create(Delegate source)
        {
            return new WeakDelegate(source);
        }
    }
}
