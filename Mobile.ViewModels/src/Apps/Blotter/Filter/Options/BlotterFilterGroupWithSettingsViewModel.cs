/*
 * Shows a broker-messages group option as a checkbox row. Title and IsChecked are calculated
 * fields, refreshed when the option raises TitleChanged or ValueChanged. The toggle command flips
 * the option's value, and the settings command navigates to the given view model type. Dispose
 * must run to detach both handlers from the option and dispose both commands.
 */
using System;
using Core.Binding.Core;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Navigation;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Filter.Options
{
	/// <summary>
	/// Row of a group option (such as broker messages) with a button that opens the group's own
	/// settings screen. The checkbox mirrors the option's value.
	/// </summary>
	public class BlotterFilterGroupWithSettingsViewModel : ViewModel, ICheckBoxTreeGroupWithSettingsViewModel
	{
		private readonly ICalculatedField<bool?> _isCheckedField;
		private readonly IBrokerMessagesGroupOption _option;
		private readonly ICalculatedField<string> _title;

		public BlotterFilterGroupWithSettingsViewModel(IBrokerMessagesGroupOption option, Type settingsViewModelType,
			INavigationCommandFactory navigationCommandFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			_option = option;
			_title = CalculatedFields.CreateCalculatedField(this, nameof(Title), () => _option.Title);
			// The bool is widened to bool? for the checkbox contract, so this row never reports
			// the null state.
			_isCheckedField = CalculatedFields.CreateCalculatedField(this, nameof(IsChecked), () => (bool?)_option.Value);
			_option.TitleChanged += _title.Refresh;
			_option.ValueChanged += _isCheckedField.Refresh;

			// The command only writes the option. IsChecked changes through the ValueChanged
			// subscription, not directly from here.
			ToggleIsCheckedCommand = mobileRelayCommandFactory.Create(() => _option.Value = !_option.Value);
			OpenSettingsCommand = navigationCommandFactory.Create(settingsViewModelType);
		}

		public string Title => _title.Value;

		public bool? IsChecked => _isCheckedField.Value;

		public IMobileCommand ToggleIsCheckedCommand { get; }

		public IMobileCommand OpenSettingsCommand { get; }

		/// <summary>
		/// Read straight from the option on each access. No subscription here raises a change
		/// notification for it.
		/// </summary>
		public bool SettingsVisible => _option.SettingsVisible;

		public void Dispose()
		{
			_option.TitleChanged -= _title.Refresh;
			_option.ValueChanged -= _isCheckedField.Refresh;
			ToggleIsCheckedCommand.Dispose();
			OpenSettingsCommand.Dispose();
		}
	}
}
