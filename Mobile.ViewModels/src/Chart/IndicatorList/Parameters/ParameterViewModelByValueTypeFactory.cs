/*
 * Picks the parameter view model to build from a parameter's metadata value type: int, double, the
 * moving-average enum, or an API data series as a source. Any other type throws, so every
 * indicator parameter must have one of these types.
 */
namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
	using System;

	using Core.Container.Attributes;

	using Mobile.AlgoModel.Indicators.Settings;
	using Mobile.AlgoModel.Metadata;
	using Mobile.Indicators.Internals;
	using Mobile.ViewModels.Chart.Settings.Parameters;

	[Export(InstanceKind.Shared, "Chart", typeof(IParameterViewModelByValueTypeFactory))]
	public class ParameterViewModelByValueTypeFactory : IParameterViewModelByValueTypeFactory
	{
		private readonly IParameterViewModelFactory _parameterViewModelFactory;

		public ParameterViewModelByValueTypeFactory(IParameterViewModelFactory parameterViewModelFactory)
		{
			_parameterViewModelFactory = parameterViewModelFactory;
		}

		public INamedParameterViewModel Create(
			IMainThreadIndicatorService mainThreadIndicatorService,
			string instanceId,
			IParameterMetadata parameter,
			object value)
		{
			if (parameter.ValueType == typeof(int))
			{
				return _parameterViewModelFactory.CreateIntegerParameter(mainThreadIndicatorService, instanceId, parameter, value);
			}

			if (parameter.ValueType == typeof(double))
			{
				return _parameterViewModelFactory.CreateDoubleParameter(mainThreadIndicatorService, instanceId, parameter, value);
			}

			if (parameter.ValueType == typeof(MovingAverageType))
			{
				// Convert.ToInt32 turns the stored value into an int whether it holds the enum
				// itself or a numeric value.
				return _parameterViewModelFactory.CreateMovingAverageParameter(mainThreadIndicatorService, instanceId, parameter, Convert.ToInt32(value));
			}

			// The data-series check comes last, after the exact type matches above.
			if (parameter.ValueType.IsApiDataSeries())
			{
				return _parameterViewModelFactory.CreateSourceParameter(mainThreadIndicatorService, instanceId, parameter, value);
			}

			// Raised for any value type that none of the checks above handle.
			throw new ArgumentOutOfRangeException();
		}
	}
}
