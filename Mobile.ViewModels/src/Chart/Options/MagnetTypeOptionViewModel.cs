/*
 * Lets the user pick the drawing magnet type from a list of localized names and keeps that choice
 * in sync with the chart settings persistence service. The selection is held as a display string.
 * Setting it writes the parsed magnet type to the service, while MagnetTypeUpdated and culture
 * changes push the service's value back into it. The options list is a calculated field built from
 * every MagnetType value. It is refreshed on culture change so the names follow the new language.
 * ChooseOptionCommand shows a single-choice dialog and applies the result only when the dialog
 * succeeds.
 */
using System.Linq;
using System.Threading.Tasks;
using Core.Binding.Core;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.LocalizedStrings;
using Mobile.Domain.Chart.Settings;
using Mobile.Domain.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Commands.Async.Factories;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Instrumentation;
using Mobile.ViewModels.Instrumentation.Threading;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Options
{
	[Export(InstanceKind.Scoped, typeof(IMagnetTypeOptionViewModel))]
	public class MagnetTypeOptionViewModel : ViewModel, IMagnetTypeOptionViewModel, ICurrentCultureChangedListener
	{
		private readonly IChartSettingsPersistenceService _chartSettingsPersistenceService;
		private readonly ICurrentCultureService _currentCultureService;
		private readonly IDialogService _dialogService;
		private readonly ICalculatedField<string[]> _optionsListField;
		private readonly IMobileThreadSafeField<string> _selectedOption;

		public MagnetTypeOptionViewModel(
			IDialogService dialogService,
			ICurrentCultureService currentCultureService,
			IAsyncMobileRelayCommandFactory asyncMobileRelayCommandFactory,
			IChartSettingsPersistenceService chartSettingsPersistenceService
		)
		{
			_dialogService = dialogService;
			_currentCultureService = currentCultureService;
			_chartSettingsPersistenceService = chartSettingsPersistenceService;

			_optionsListField = this.CreateCalculatedField(nameof(OptionsList), CalculateOptionsList);
			// The field starts from the persisted type's display name, and OnSelectedOptionChanged
			// is passed as its change callback.
			_selectedOption = this.CreateMutable(
				_chartSettingsPersistenceService.MagnetType.ToDisplayName(),
				OnSelectedOptionChanged
			);

			ChooseOptionCommand = asyncMobileRelayCommandFactory.Create(ShowTypeDialog);

			_chartSettingsPersistenceService.MagnetTypeUpdated += SetMagnetTypeFromPersistenceService;
			_currentCultureService.CurrentCultureChangedEvent.AddListener(this);
		}

		public void OnCurrentCultureChanged()
		{
			// Re-reading the persisted type turns the selected name into the new culture's text;
			// the list is refreshed next, so both use the same language.
			SetMagnetTypeFromPersistenceService();
			_optionsListField.Refresh();
		}

		public string Name => MobileStrings.Magnet;

		public string[] OptionsList => _optionsListField.Value;

		public IAsyncMobileRelayCommand ChooseOptionCommand { get; }

		public string SelectedOption
		{
			get => _selectedOption.Get();
			set => _selectedOption.Set(value);
		}

		private static string[] CalculateOptionsList()
		{
			// One entry per MagnetType value, in the order GetValues returns them, each shown by
			// its localized display name.
			return EnumExtensions.GetValues<Domain.Drawings.Magnet.MagnetType>().Select(magnetType => magnetType.ToDisplayName()).ToArray();
		}

		private void OnSelectedOptionChanged(string latestValue)
		{
			// The selection is stored as a display name, so it is converted back with ToMagnetType
			// before it reaches the service.
			_chartSettingsPersistenceService.MagnetType = latestValue.ToMagnetType();
		}

		private void SetMagnetTypeFromPersistenceService()
		{
			SelectedOption = _chartSettingsPersistenceService.MagnetType.ToDisplayName();
		}

		private async Task ShowTypeDialog()
		{
			// The current selection is passed so the dialog can preselect it, and the identity
			// selector uses each string as its own label.
			var dialogResult = await _dialogService.ShowSingleChoiceItemsDialogAsync(
				MobileStrings.Type,
				OptionsList,
				SelectedOption,
				value => value
			);
			// A cancelled or failed dialog leaves the selection and the persisted type untouched.
			if (dialogResult.IsSuccess)
			{
				SelectedOption = dialogResult.Value;
			}
		}

		public void Dispose()
		{
			// Both listeners are detached before the field is disposed, so no later update can
			// reach a disposed field.
			_chartSettingsPersistenceService.MagnetTypeUpdated -= SetMagnetTypeFromPersistenceService;
			_currentCultureService.CurrentCultureChangedEvent.RemoveListener(this);

			_selectedOption.Dispose();
			ChooseOptionCommand.Dispose();
		}
	}
}
