/*
 * Builds the list entry for one indicator instance from its main-thread settings. The constructor
 * makes one parameter view model per metadata parameter, seeded with the current value or the
 * default, then adds the line-style parameter view models, and joins both into Items. It listens
 * for parameter value updates to refresh the formatted Parameters text, and it stops listening in
 * Dispose. Removal and disposal are each guarded so that they run once.
 */
namespace Mobile.ViewModels.Chart.IndicatorList
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Core.Binding.Core;
	using Core.Container.Attributes;
	using Core.Tools.Application.Instrumentation.Log;
	using Core.Tools.Extensions;

	using Mobile.AlgoModel.Indicators.Settings;
	using Mobile.ViewModels.Base;
	using Mobile.ViewModels.Chart.IndicatorList.Lines;
	using Mobile.ViewModels.Chart.IndicatorList.Parameters;
	using Mobile.ViewModels.Chart.Settings.Parameters;
	using Mobile.ViewModels.Commands;

	[Export(InstanceKind.NonShared, "Chart", typeof(IIndicatorItemViewModel))]
	public class IndicatorItemViewModel : ExpandableViewModelBase<INamedParameterViewModel>, IIndicatorItemViewModel
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(IndicatorItemViewModel));

		private readonly IMainThreadIndicatorService _mainThreadIndicatorService;
		private readonly IMainThreadIndicatorSettings _mainThreadIndicatorSettings;
		private readonly IParametersFormatter _parametersFormatter;

		/// <summary>
		/// Set on the first Dispose; a later call only logs.
		/// </summary>
		private bool _disposed;
		/// <summary>
		/// Set on the first Remove, so the command reaches the service at most once.
		/// </summary>
		private bool _removed;

		public IndicatorItemViewModel(
			IMainThreadIndicatorService mainThreadIndicatorService,
			IMainThreadIndicatorSettings mainThreadIndicatorSettings,
			IParametersFormatter parametersFormatter,
			IMobileRelayCommandFactory mobileRelayCommandFactory,
			IParameterViewModelByValueTypeFactory parameterViewModelByValueTypeFactory,
			ILineStyleParametersFactory lineStyleParametersFactory)
			: base(mobileRelayCommandFactory)
		{
			_mainThreadIndicatorSettings = mainThreadIndicatorSettings;
			_parametersFormatter = parametersFormatter;
			_mainThreadIndicatorService = mainThreadIndicatorService;
			RemoveCommand = mobileRelayCommandFactory.Create(Remove);

			var metadata = mainThreadIndicatorSettings.Metadata;

			Name = metadata.Name;
			InstanceId = mainThreadIndicatorSettings.InstanceId;
			
			// Parameters come first in Items, in metadata order, followed by the line entries.
			var parameters = metadata.Parameters
				.Select(
					parameter =>
					{
						var value = GetParameterValueOrDefault(parameter);

						return parameterViewModelByValueTypeFactory.Create(
							_mainThreadIndicatorService,
							mainThreadIndicatorSettings.InstanceId,
							parameter,
							value);
					})
				.ToArray();

			// Each line style can produce several parameter view models, so SelectMany flattens
			// them into one sequence.
			var lines = mainThreadIndicatorSettings.LineStyles
				.SelectMany(line => lineStyleParametersFactory.Create(
					_mainThreadIndicatorService,
					mainThreadIndicatorSettings.InstanceId,
					line,
					metadata))
				.ToArray();

			Items = parameters.Concat(lines).ToArray();

			// Detached in Dispose; without that, the settings object would keep calling into a
			// disposed view model.
			_mainThreadIndicatorSettings.ParameterValuesUpdated += OnParameterValuesUpdated;
		}

		public override IEnumerable<INamedParameterViewModel> Items { get; }

		/// <summary>
		/// Recomputed from the live values on each read, which is why OnParameterValuesUpdated only
		/// needs to raise a change for this property.
		/// </summary>
		public string Parameters => _parametersFormatter.FormatLong(_mainThreadIndicatorSettings.ParameterValues);

		public string Name { get; }

		public IMobileCommand RemoveCommand { get; }

		public string InstanceId { get; }

		public int SortOrder => _mainThreadIndicatorSettings.SortOrder;

		public int ParentSortOrder => _mainThreadIndicatorSettings.ParentSortOrder;

		/// <summary>
		/// Falls back to the metadata default when the key is missing or its stored value is null.
		/// For example, if the values hold "period" → null and the default is 14, the result is 14.
		/// </summary>
		private object GetParameterValueOrDefault(AlgoModel.Metadata.ParameterMetadata parameterMetadata)
		{
			if (!_mainThreadIndicatorSettings.ParameterValues.ContainsKey(parameterMetadata.JsonPropertyName))
			{
				return parameterMetadata.DefaultValue;
			}

			return _mainThreadIndicatorSettings.ParameterValues[parameterMetadata.JsonPropertyName] ?? parameterMetadata.DefaultValue;
		}

		private void OnParameterValuesUpdated()
		{
			RaisePropertyChanged(nameof(Parameters));
		}

		private void Remove()
		{
			// Repeated command executions after the first do nothing.
			if (_removed)
			{
				return;
			}

			_removed = true;
			_mainThreadIndicatorService.RemoveIndicator(_mainThreadIndicatorSettings.InstanceId);
		}

		public override void Dispose()
		{
			// A second call logs a dev error and returns without disposing Items or the command
			// again.
			if (_disposed)
			{
				_logger.DevError($"CTXM-9487 Double dispose is prohibited for {GetType().Name}");
				return;
			}

			_disposed = true;

			_mainThreadIndicatorSettings.ParameterValuesUpdated -= OnParameterValuesUpdated;
			RemoveCommand.Dispose();
			Items.DisposeAll();

			base.Dispose();
		}
	}
}
