/*
 * Base class for stores that hold a value, pass each newly assigned value to a subclass-defined
 * SetValue, and then raise Changed.
 */
using System;
using JetBrains.Annotations;
using Core.Tools.Extensions;

namespace Mobile.ViewModels.Instrumentation.ValueStorage
{
    public abstract class ValueStorageBase<TValue> : IValueStorageBase<TValue>
    {
        private TValue _value;

        protected ValueStorageBase(TValue initialValue)
        {
            _value = initialValue;
        }

        public TValue Value
        {
            get => _value;
            set
            {
                // Equal values are skipped, but a null current value never counts as equal.
                // Assigning null over null therefore still calls SetValue and raises Changed.
                if (_value != null && _value.Equals(value)) return;

                _value = value;
                SetValue(_value);
                Changed.Raise();
            }
        }

        public event Action Changed;

        protected abstract void SetValue(TValue value);
    }
}
