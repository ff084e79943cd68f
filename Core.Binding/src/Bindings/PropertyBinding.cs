/*
 * Implements property bindings in four modes. The constructor decides whether to watch the target
 * and whether to watch the source, and the DataContext setter does the first push.
 * Source-to-target writes go through UpdateTarget, which raises a guard flag; target-to-source
 * writes go through UpdateSource, which checks that flag so a value never bounces back. Dispose
 * detaches both directions.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Reflection;
using Core.Binding.Attributes;
using Core.Binding.Converters;
using Core.Binding.WeakSubscription;

namespace Core.Binding.Bindings
{
    /// <summary>
    /// Keeps a target property and a source path in step. Source changes come through
    /// INotifyPropertyChanged; target changes through the target's "NameChanged" event (Android's
    /// "NameChange", as CompoundButton.CheckedChange) or its INotifyPropertyChanged. The converter goes source to target in Convert and back in ConvertBack.
    /// </summary>
    internal sealed class PropertyBinding : IMvxUpdateableBinding
    {
        private readonly object _target;
        private readonly PropertyInfo _targetProperty;
        private readonly SourcePath _source;
        private readonly BindingMode _mode;
        private readonly IValueConverter _converter;
        private readonly object _converterParameter;
        private IDisposable _targetSubscription;
        private bool _isUpdatingTarget;

        public PropertyBinding(object target, PropertyInfo targetProperty, LambdaExpression sourceExpression, BindingMode mode,
            IValueConverter converter, object converterParameter)
        {
            _target = target;
            _targetProperty = targetProperty;
            _converter = converter;
            _converterParameter = converterParameter;
            _source = new SourcePath(sourceExpression);

            // One-way and one-time bindings never watch the target. This runs before _mode is set,
            // so it relies only on _target and _targetProperty assigned above.
            _targetSubscription = mode == BindingMode.OneWay || mode == BindingMode.OneTime ? null : SubscribeToTarget();
            // Default resolves by what the target offers: for a Text property on a target with a
            // TextChanged event it becomes TwoWay, and without such an event or
            // INotifyPropertyChanged it becomes OneWay.
            _mode = mode != BindingMode.Default ? mode : _targetSubscription != null ? BindingMode.TwoWay : BindingMode.OneWay;

            // One-time and one-way-to-source bindings do not follow later source changes; a
            // one-time target is set only when a data context is assigned.
            if (_mode == BindingMode.OneWay || _mode == BindingMode.TwoWay)
            {
                _source.Changed += UpdateTarget;
            }
        }

        public object DataContext
        {
            set
            {
                _source.DataContext = value;
                // A one-way-to-source binding passes on what the view reports later; the view's value at
                // bind time (a new view's empty one) does not overwrite the source.
                if (_mode != BindingMode.OneWayToSource)
                {
                    UpdateTarget();
                }
            }
        }

        public void Dispose()
        {
            _source.Changed -= UpdateTarget;
            _source.Dispose();
            _targetSubscription?.Dispose();
            _targetSubscription = null;

            // Marked properties are reset to null coerced to their type, so the view no longer
            // holds the last bound value.
            if (_targetProperty.IsDefined(typeof(SetToNullAfterBindingAttribute)) && _targetProperty.CanWrite)
            {
                _targetProperty.SetValue(_target, ValueCoercion.Coerce(null, _targetProperty.PropertyType));
            }
        }

        private IDisposable SubscribeToTarget()
        {
            // The "Changed" event is preferred over "Change", and this lookup finds only public
            // events.
            var changedEvent = _target.GetType().GetEvent(_targetProperty.Name + "Changed") ?? _target.GetType().GetEvent(_targetProperty.Name + "Change");
            if (changedEvent != null)
            {
                return new EventSubscription(_target, changedEvent, UpdateSource);
            }

            if (_target is INotifyPropertyChanged notifying)
            {
                return notifying.WeakSubscribe(OnTargetPropertyChanged);
            }

            return null;
        }

        private void OnTargetPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            // An empty or null property name means every property changed, so it also triggers a
            // write-back.
            if (string.IsNullOrEmpty(args.PropertyName) || args.PropertyName == _targetProperty.Name)
            {
                UpdateSource();
            }
        }

        private void UpdateTarget()
        {
            // The success flag is not checked; whatever the path yields is converted and coerced
            // to the property type before the write.
            _source.TryGetValue(out var value);
            if (_converter != null)
            {
                value = _converter.Convert(value, _converterParameter);
            }

            // The try/finally clears the flag even when the setter throws; otherwise UpdateSource
            // would drop every later change made in the view.
            _isUpdatingTarget = true;
            try
            {
                _targetProperty.SetValue(_target, ValueCoercion.Coerce(value, _targetProperty.PropertyType));
            }
            finally
            {
                _isUpdatingTarget = false;
            }
        }

        private void UpdateSource()
        {
            // A change that this binding is writing into the target is not sent back.
            if (_isUpdatingTarget)
            {
                return;
            }

            var value = _targetProperty.GetValue(_target);
            if (_converter != null)
            {
                value = _converter.ConvertBack(value, _converterParameter);
                // A converter returns BindingConstant.DoNothing to leave the source untouched.
                if (ReferenceEquals(value, BindingConstant.DoNothing))
                {
                    return;
                }
            }

            _source.SetValue(value);
        }
    }
}
