using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.Settings.Parameters
{
    /// <summary>
    /// Editable number setting; a value reaches the model only while validation reports no errors.
    /// </summary>
    public class NumberParameterViewModel<T> : ViewModelWithValidation, INumberParameterViewModel<T> where T : struct
    {
        private readonly Action<T> _setValue;
        private readonly IMobileThreadSafeField<T> _value;

        public NumberParameterViewModel(MobileValidatorBase<INumberParameterViewModel<T>> modelValidator,
                                        IValidationAdapterFactory validationAdapterFactory,
                                        T value,
                                        string title,
                                        Action<T> setValue,
                                        T stepSize,
                                        T? minValue = default,
                                        T? maxValue = default) : base(modelValidator, validationAdapterFactory, ValidationMode.OnPropertyChanged)
        {
            _setValue = setValue;
            Name = title;
            _value = MobileThreadSafeFields.CreateMutable(this, value, OnValueChanged);
            MinValue = minValue;
            MaxValue = maxValue;
            StepSize = stepSize;
        }

        public T Value
        {
            get => _value.Get();
            set => _value.Set(value);
        }

        public T? MinValue { get; }

        public T? MaxValue { get; }

        public T StepSize { get; }

        public string Name { get; }
        
        private void OnValueChanged(T latestValue)
        {
            // An invalid value stays in the view model but is never written to the model; the
            // model keeps its last valid value. The errors are worked out for this value first:
            // the validation that the change itself queues runs only after this callback.
            RefreshErrors();
            if (!HasErrors)
            {
                _setValue(latestValue);
            }
        }

        public override void Dispose()
        {
            _value.Dispose();
            base.Dispose();
        }
    }
}
