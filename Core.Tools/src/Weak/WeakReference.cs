namespace Core.Tools.Weak
{
    /// <summary>
    /// Typed weak reference; Target is null once the object has been collected.
    /// </summary>
    public class WeakReference<T> where T : class
    {
        private readonly global::System.WeakReference<T> _reference;

        public WeakReference(T target)
        {
            _reference = new global::System.WeakReference<T>(target);
        }

        public T Target => _reference.TryGetTarget(out var target) ? target : null;
    }
}
