/*
 * Edits one moving-average-type parameter of an indicator instance. The current value sits in a
 * thread-safe field whose change callback sends each new value to the main-thread indicator
 * service under the instance id and the parameter's JSON property name. A picker command lists
 * every enum value and assigns the chosen one through Value, so a pick and a direct set take the
 * same path to the service.
 */
namespace Mobile.ViewModels.Chart.IndicatorList.Parameters
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;

	using Core.Binding.Core;

	using Mobile.AlgoModel.Indicators.Settings;
	using Mobile.AlgoModel.Metadata;
	using Mobile.Indicators.Internals;
	using Mobile.ViewModels.Base;
	using Mobile.ViewModels.Chart.Settings.Parameters;
	using Mobile.ViewModels.Instrumentation.Threading;
	using Mobile.ViewModels.PickerPage;

	public class MovingAverageParameterViewModel : ViewModel, INamedParameterViewModel
	{
		private readonly string _instanceId;
		private readonly string _jsonPropertyName;
		private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
		private readonly IMobileThreadSafeField<MovingAverageType> _value;

		public MovingAverageParameterViewModel(
			string instanceId,
			IParameterMetadata parameter,
			object value,
			IMainThreadIndicatorService mainThreadIndicatorService,
			IPickerNavigationCommandFactory pickerNavigationCommandFactory)
		{
			_instanceId = instanceId;
			_mainThreadIndicatorService = mainThreadIndicatorService;
			// The value arrives as an object and is cast to the enum; OnValueChanged is the path
			// that writes changes back to the service.
			_value = MobileThreadSafeFields.CreateMutable(
				this,
				(MovingAverageType)value,
				OnValueChanged);

			MovingAverageTypes = GetAllMovingAverageTypes();
			_jsonPropertyName = parameter.JsonPropertyName;

			Name = parameter.PropertyName;
			FriendlyName = parameter.FriendlyName;
			// The picker gets its title from Name, its options from MovingAverageTypes and its
			// current selection from Value, each read when the command needs it.
			SelectValueCommand = pickerNavigationCommandFactory.Create(
				result =>
				{
					// Setting Value goes through the thread-safe field, which calls
					// OnValueChanged.
					Value = result;
				},
				() => Name,
				() => MovingAverageTypes,
				() => Value);
		}

		public string FriendlyName { get; }

		public IEnumerable<MovingAverageType> MovingAverageTypes { get; }

		public MovingAverageType Value
		{
			get => _value.Get();
			set => _value.Set(value, nameof(Value));
		}

		public IMobileCommand SelectValueCommand { get; }

		public string Name { get; }

		private static IEnumerable<MovingAverageType> GetAllMovingAverageTypes()
		{
			// ToArray takes a snapshot, so the list is built once here rather than enumerated
			// again on each read.
			return Enum.GetValues(typeof(MovingAverageType)).Cast<MovingAverageType>().ToArray();
		}

		private void OnValueChanged(MovingAverageType latestValue)
		{
			_mainThreadIndicatorService.UpdateParameterValue(_instanceId, _jsonPropertyName, latestValue);
		}

		[SuppressMessage("ReSharper", "ArrangeAccessorOwnerBody", Justification = "MC-13997")]
		public void Dispose()
		{
			SelectValueCommand.Dispose();
			_value.Dispose();
		}
	}
}
