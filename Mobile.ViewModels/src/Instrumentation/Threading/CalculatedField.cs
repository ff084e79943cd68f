/*
 * Provides view-model fields whose value is recomputed from a delegate on demand. Refresh runs on
 * the main thread and calls the delegate. When the result differs from the stored value, Refresh
 * stores it under a lock, raises property-changed on the owning view model, then fires the typed
 * and untyped change events. Value reads take the same lock, so other threads see either the whole
 * old value or the whole new one. There is a general variant and a nullable-struct variant, and
 * the static extension methods build either one from a view model.
 */
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.ChangesTracking;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Instrumentation.Threading
{
    /// <summary>
    /// Change detection uses EqualityComparer&lt;TValue&gt;.Default, so a refresh that yields an
    /// equal value raises nothing.
    /// </summary>
    public class CalculatedField<TValue> : ICalculatedField<TValue>, IChangedEventSource
    {
        private readonly string _propertyName;
        private readonly Func<TValue> _valueFunc;
        private readonly IViewModel _viewModel;
        
        private readonly object _lock = new object();
        private TValue _value;
        
        /// <summary>
        /// Invokes valueFunc during construction to seed the value, so the delegate must already be
        /// usable at that point.
        /// </summary>
        public CalculatedField(IViewModel viewModel, string propertyName, Func<TValue> valueFunc)
            : this(viewModel, propertyName, valueFunc, valueFunc.Invoke())
        { }

        /// <summary>
        /// Takes the initial value as given and does not call valueFunc. If that value differs from
        /// what the delegate later returns, the first Refresh fires every notification.
        /// </summary>
        public CalculatedField(IViewModel viewModel, string propertyName, Func<TValue> valueFunc, TValue initialValue)
        {
            _viewModel = viewModel;
            _propertyName = propertyName;
            _valueFunc = valueFunc;
            _value = initialValue;
        }

        /// <summary>
        /// Handlers receive the old value first and the new value second, after property-changed
        /// has been raised.
        /// </summary>
        public event CalculatedFieldChangedCallback<TValue> ValueChanged;
        public TValue Value
        {
            get
            {
                lock (_lock)
                {
                    return _value;
                }
            }
        }

        public event Action Changed;

        public void Refresh()
        {
            // Refresh asserts it is on the main thread, so the delegate and every event handler
            // run there.
            ThreadAssert.IsMain();

            // The delegate runs outside the lock, so a slow computation never blocks readers of
            // Value.
            var newValue = _valueFunc.Invoke();
            TValue oldValue;
            lock (_lock)
            {
                // The comparison and the swap sit in one locked section, so a reader cannot
                // observe a value between the check and the store.
                if (EqualityComparer<TValue>.Default.Equals(newValue, _value))
                {
                    return;
                }
                
                oldValue = _value;
                _value = newValue;
            }

            // Notifications are raised after the lock is released, in a fixed order:
            // property-changed, then ValueChanged, then Changed. Handlers that read Value
            // therefore already see the new value.
            _viewModel.RaisePropertyChanged(_propertyName);
            FireChangedEvents(oldValue, newValue);
        }
        
        private void FireChangedEvents(TValue oldValue, TValue newValue)
        {
            ValueChanged?.Invoke(oldValue, newValue);
            Changed?.Invoke();
        }
    }
    
    /// <summary>
    /// Nullable-struct counterpart of CalculatedField. It compares with object.Equals before taking
    /// the lock, so two nulls count as equal and a delegate that keeps returning null fires
    /// nothing. It has no constructor that computes the initial value itself.
    /// </summary>
    public class CalculatedFieldForNullableValue<TValue> : ICalculatedField<TValue?>, IChangedEventSource
        where TValue:struct
    {
        private readonly string _propertyName;
        private readonly Func<TValue?> _valueFunc;
        private readonly IViewModel _viewModel;
        
        private readonly object _lock = new object();
        private TValue? _value;

        public CalculatedFieldForNullableValue(IViewModel viewModel, string propertyName,
            Func<TValue?> valueFunc, TValue? initialValue)
        {
            _viewModel = viewModel;
            _propertyName = propertyName;
            _valueFunc = valueFunc;
            _value = initialValue;
        }

        public event CalculatedFieldChangedCallback<TValue?> ValueChanged;
        public TValue? Value
        {
            get
            {
                lock (_lock)
                {
                    return _value;
                }
            }
        }

        public event Action Changed;

        public void Refresh()
        {
            ThreadAssert.IsMain();

            var newValue = _valueFunc.Invoke();
            if (Equals(newValue, _value))
            {
                return;
            }

            // Only the swap is locked here. The equality check above reads _value directly, which
            // relies on Refresh running solely on the main thread.
            TValue? oldValue;
            lock (_lock)
            {
                oldValue = _value;
                _value = newValue;
            }

            _viewModel.RaisePropertyChanged(_propertyName);
            FireChangedEvents(oldValue, newValue);
        }
        
        private void FireChangedEvents(TValue? oldValue, TValue? newValue)
        {
            ValueChanged?.Invoke(oldValue, newValue);
            Changed?.Invoke();
        }
    }

    /// <summary>
    /// In the extension factories, overloads without an initial value call valueFunc once at
    /// creation. All of them funnel into the four-argument form of their variant.
    /// </summary>
    public static class CalculatedFields
    {
        public static ICalculatedField<T> CreateCalculatedField<T>(this IViewModel viewModel, 
            string propertyName, T initialValue, Func<T> valueFunc, Action onChanged)
        {
            var field = new CalculatedField<T>(viewModel, propertyName, valueFunc, initialValue);
            // onChanged subscribes only to the untyped Changed event. A null callback leaves the
            // field unsubscribed.
            if (onChanged != null)
            {
                field.Changed += onChanged;
            }

            return field;
        }

        public static ICalculatedField<T> CreateCalculatedField<T>(this IViewModel viewModel, 
            string propertyName, Func<T> valueFunc, T initialValue)
        {
            return viewModel.CreateCalculatedField(propertyName, initialValue, valueFunc, null);
        }

        public static ICalculatedField<T> CreateCalculatedField<T>(this IViewModel viewModel, 
            string propertyName, Func<T> valueFunc)
        {
            return viewModel.CreateCalculatedField(propertyName, valueFunc.Invoke(), valueFunc, null);
        }

        public static ICalculatedField<T> CreateCalculatedField<T>(this IViewModel viewModel, string propertyName,
            Func<T> valueFunc, Action onChanged)
        {
            return viewModel.CreateCalculatedField(propertyName, valueFunc.Invoke(), valueFunc, onChanged);
        }
        
        /// <summary>
        /// These nullable-struct overloads mirror the ones above but build
        /// CalculatedFieldForNullableValue.
        /// </summary>
        public static ICalculatedField<T?> CreateCalculatedField<T>(this IViewModel viewModel, 
            string propertyName, T? initialValue, Func<T?> valueFunc, Action onChanged)
            where T: struct
        {
            var field = new CalculatedFieldForNullableValue<T>(viewModel, propertyName, valueFunc, initialValue);
            if (onChanged != null)
            {
                field.Changed += onChanged;
            }
            return field;
        }
        
        public static ICalculatedField<T?> CreateCalculatedField<T>(this IViewModel viewModel, 
            string propertyName, Func<T?> valueFunc, T? initialValue)
            where T: struct
        {
            return viewModel.CreateCalculatedField(propertyName, initialValue, valueFunc, null);
        }

        public static ICalculatedField<T?> CreateCalculatedField<T>(this IViewModel viewModel, 
            string propertyName, Func<T?> valueFunc)
            where T: struct
        {
            return viewModel.CreateCalculatedField(propertyName, valueFunc.Invoke(), valueFunc, null);
        }

        public static ICalculatedField<T?> CreateCalculatedField<T>(this IViewModel viewModel, string propertyName,
            Func<T?> valueFunc, Action onChanged)
            where T: struct
        {
            return viewModel.CreateCalculatedField(propertyName, valueFunc.Invoke(), valueFunc, onChanged);
        }
        
    }
}
