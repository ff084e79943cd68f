/*
 * Thread-safe view model for per-dependency sources that also disposes the source after the base
 * detaches from it, so the view model owns the source.
 */
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public class DisposableThreadSafeValueSourceViewModel<T> : ThreadSafeValueSourceViewModel<T>
    {
        private readonly IValueSourcePerDependency<T> _valueSource;

        public DisposableThreadSafeValueSourceViewModel(IValueSourcePerDependency<T> valueSource)
            : base(valueSource)
        {
            _valueSource = valueSource;
        }

        protected override void InternalDispose()
        {
            // The base removes the Invalidated handler first, so the source is disposed only after
            // it can no longer call into this view model.
            base.InternalDispose();
            _valueSource.Dispose();
        }
    }
}
