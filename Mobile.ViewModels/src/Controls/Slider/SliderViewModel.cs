/*
 * Holds a decimal slider value stored in a thread-safe field and clamped to a minimum and maximum
 * fixed at construction; Reset moves the value to the maximum.
 */
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Controls.Slider
{
    public class SliderViewModel : ViewModel, ISliderViewModel
    {
        private readonly IMobileThreadSafeField<decimal> _valueField;

        public SliderViewModel(decimal value, decimal minValue, decimal maxValue)
        {
            MinValue = minValue;
            MaxValue = maxValue;
            _valueField = MobileThreadSafeFields.CreateMutable(this, value);
        }

        public decimal MinValue { get; }
        public decimal MaxValue { get; }

        public void Reset()
        {
            Value = MaxValue;
        }

        public decimal Value
        {
            get => _valueField.Get();
            set
            {
                // Out-of-range input is clamped: with a range of 0 to 10, setting 15 stores 10 and
                // setting -3 stores 0.
                var revertedValue = LimitToMinMax(value);
                _valueField.Set(revertedValue, SliderViewModelPropertyNames.Value);

                // When input was clamped, an extra change notification is raised so a view still
                // showing the rejected input rereads the stored value.
                if (revertedValue != value)
                {
                    RaisePropertyChanged(SliderViewModelPropertyNames.Value);
                }
            }
        }

        private decimal LimitToMinMax(decimal value)
        {
            if (value < MinValue)
            {
                return MinValue;
            }
            else if (value > MaxValue)
            {
                return MaxValue;
            }
            else
            {
                return value;
            }
        }

        public void Dispose()
        {
            _valueField.Dispose();
        }
    }
}
