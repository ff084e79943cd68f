/*
 * Exposes a value source's value through a calculated field named "Value", starting from the
 * source's value read at construction. Each Invalidated event from the source refreshes the field
 * and then raises ValueSourceInvalidated. Dispose only detaches the handler and leaves the source
 * alive.
 */
using System;
using Core.Tools.Extensions;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.ValueSources.Threading
{
    public class ThreadSafeValueSourceViewModel<T> : ViewModel, IThreadSafeValueSourceViewModel<T>
    {
        private readonly ICalculatedField<T> _calculatedField;
        private readonly IValueSource<T> _valueSource;

        public ThreadSafeValueSourceViewModel(IValueSource<T> valueSource)
        {
            _valueSource = valueSource;

            // The lambda reads the source's current value each time it is invoked, while
            // valueSource.Value here is read once during construction.
            _calculatedField = this.CreateCalculatedField("Value", () => _valueSource.Value, valueSource.Value);

            _valueSource.Invalidated += OnValueSourceInvalidated;
        }

        public T Value => _calculatedField.Value;

        public event Action ValueSourceInvalidated;

        private void OnValueSourceInvalidated()
        {
            _calculatedField.Refresh();

            ValueSourceInvalidated.Raise();
        }

        /// <summary>
        /// Overridable so subclasses can release more; an override should call the base so the
        /// Invalidated handler is still removed.
        /// </summary>
        protected virtual void InternalDispose()
        {
            _valueSource.Invalidated -= OnValueSourceInvalidated;
        }

        public void Dispose()
        {
            InternalDispose();
        }
    }
}
