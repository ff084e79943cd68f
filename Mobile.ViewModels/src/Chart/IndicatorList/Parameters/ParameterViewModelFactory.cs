/*
 * Creates the editable controls for an indicator's input parameters from their metadata and
 * current value. Integer and double controls take their step and bounds from the metadata and fall
 * back to the full int range when a bound is missing. Each edit goes to the main-thread indicator
 * service under the parameter's JSON property name. Moving-average and source parameters are
 * handed to picker-based view models, which receive the picker command factory.
 */
using System;
using Core.Container.Attributes;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.AlgoModel.Metadata;
using Mobile.ViewModels.Chart.Settings.Parameters;
using Mobile.ViewModels.PickerPage;
using Mobile.ViewModels.Settings;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
    [Export(InstanceKind.PerResolve, "Chart", typeof(IParameterViewModelFactory))]
    public class ParameterViewModelFactory : IParameterViewModelFactory
    {
        private readonly DoubleParameterViewModelValidator _doubleParameterViewModelValidator;
        private readonly IntegerParameterViewModelValidator _integerParameterViewModelValidator;
        private readonly IPickerNavigationCommandFactory _pickerNavigationCommandFactory;
        private readonly IValidationAdapterFactory _validationAdapterFactory;

        public ParameterViewModelFactory(IntegerParameterViewModelValidator integerParameterViewModelValidator,
            DoubleParameterViewModelValidator doubleParameterViewModelValidator,
            IPickerNavigationCommandFactory pickerNavigationCommandFactory, IValidationAdapterFactory validationAdapterFactory)
        {
            _integerParameterViewModelValidator = integerParameterViewModelValidator;
            _doubleParameterViewModelValidator = doubleParameterViewModelValidator;
            _pickerNavigationCommandFactory = pickerNavigationCommandFactory;
            _validationAdapterFactory = validationAdapterFactory;
        }

        public INamedParameterViewModel CreateIntegerParameter(IMainThreadIndicatorService mainThreadIndicatorService,
            string instanceId, IParameterMetadata parameter, object value)
        {
            // Bounds default to int.MinValue and int.MaxValue when the metadata leaves them null.
            var step = Convert.ToInt32(parameter.Step);
            var minValue = parameter.MinValue != null ? Convert.ToInt32(parameter.MinValue) : int.MinValue;
            var maxValue = parameter.MaxValue != null ? Convert.ToInt32(parameter.MaxValue) : int.MaxValue;
            // The value is parsed from its text form; if parsing fails the control starts at the
            // maximum. For example, text "abc" with MaxValue 50 starts at 50, or at int.MaxValue
            // when no maximum is set.
            if (!int.TryParse(value.ToString(), out var valueAsInt)) valueAsInt = maxValue;

            // Step, minimum and maximum are the last three arguments, in that order.
            return new NumberParameterViewModel<int>(_integerParameterViewModelValidator, _validationAdapterFactory, valueAsInt,
                parameter.FriendlyName,
                newValue => { mainThreadIndicatorService.UpdateParameterValue(instanceId, parameter.JsonPropertyName, newValue); },
                step, minValue, maxValue);
        }

        public INumberParameterViewModel<double> CreateDoubleParameter(IMainThreadIndicatorService mainThreadIndicatorService,
            string instanceId, IParameterMetadata parameter, object value)
        {
            var step = Convert.ToDouble(parameter.Step);
            // Bounds are kept within the int range even for doubles: a MaxValue of 1e12 becomes
            // 2147483647, and a missing MinValue becomes -2147483648.
            var minValue = ConvertMinimumValueToDoubleWithRangeOfIntegerType(parameter.MinValue);
            var maxValue = ConvertMaximumValueToDoubleWithRangeOfIntegerType(parameter.MaxValue);
            var valueAsDouble = Convert.ToDouble(value);

            // Clamp double between two integers, as conversion might not be correct
            valueAsDouble = Math.Max(valueAsDouble, minValue);
            // With bounds 0 to 100, a value of 150 ends at 100 and a value of -5 ends at 0.
            valueAsDouble = Math.Min(valueAsDouble, maxValue);

            return new NumberParameterViewModel<double>(_doubleParameterViewModelValidator, _validationAdapterFactory,
                valueAsDouble, parameter.FriendlyName,
                newValue => { mainThreadIndicatorService.UpdateParameterValue(instanceId, parameter.JsonPropertyName, newValue); },
                step, minValue, maxValue);
        }

        public INamedParameterViewModel CreateMovingAverageParameter(IMainThreadIndicatorService mainThreadIndicatorService,
            string instanceId, IParameterMetadata parameter, object value)
        {
            // Moving-average and source controls receive the raw value and the full metadata,
            // unconverted.
            return new MovingAverageParameterViewModel(instanceId, parameter, value, mainThreadIndicatorService,
                _pickerNavigationCommandFactory);
        }

        public INamedParameterViewModel CreateSourceParameter(IMainThreadIndicatorService mainThreadIndicatorService, string instanceId,
            IParameterMetadata parameter, object value)
        {
            return new SourceParameterViewModel(instanceId, parameter, value, mainThreadIndicatorService, _pickerNavigationCommandFactory);
        }

        private static double ConvertMaximumValueToDoubleWithRangeOfIntegerType(object maxValue)
        {
            // Math.Min keeps the result no higher than int.MaxValue; a smaller bound passes
            // through unchanged.
            return maxValue == null ? int.MaxValue : Math.Min(Convert.ToDouble(maxValue), int.MaxValue);
        }

        private static double ConvertMinimumValueToDoubleWithRangeOfIntegerType(object minValue)
        {
            // Mirrors the maximum case: values below int.MinValue are raised to it, and null
            // becomes int.MinValue.
            return minValue == null ? int.MinValue : Math.Max(Convert.ToDouble(minValue), int.MinValue);
        }
    }
}
