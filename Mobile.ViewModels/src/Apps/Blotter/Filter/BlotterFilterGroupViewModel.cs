using System.Collections.Generic;
using System.Linq;
using Core.Binding.Core;
using Mobile.ViewModels.Apps.Blotter.Filter.Options;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.CheckBoxTree;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.Blotter.Filter
{
	/// <summary>
	/// Titled group of filter options. It is checked when all options are on, unchecked when none
	/// are, and null when mixed; toggling it turns all options on, or all off when all were on.
	/// The group owns its options and their rows.
	/// </summary>
	public class BlotterFilterGroupViewModel : ViewModel, ICheckBoxTreeGroupViewModel
	{
		private readonly ICalculatedField<bool?> _isCheckedField;
		private readonly IReadOnlyList<IFilterOption> _options;

		public BlotterFilterGroupViewModel(string title, IReadOnlyList<IFilterOption> options,
			IBlotterFilterOptionViewModelFactory optionViewModelFactory, IMobileRelayCommandFactory mobileRelayCommandFactory)
		{
			Title = title;
			_options = options;
			Items = options.Select(optionViewModelFactory.Create).ToArray();
			if (Items.FirstOrDefault() is ISimpleCheckBoxTreeItemViewModel first)
				first.IsFirstInGroup = true;

			_isCheckedField = CalculatedFields.CreateCalculatedField(this, nameof(IsChecked), CalculateIsChecked);
			foreach (var option in _options)
				option.ValueChanged += _isCheckedField.Refresh;

			ToggleIsCheckedCommand = mobileRelayCommandFactory.Create(Toggle);
		}

		public string Title { get; }

		public IReadOnlyList<ICheckBoxTreeItemViewModel> Items { get; }

		public bool? IsChecked => _isCheckedField.Value;

		public IMobileCommand ToggleIsCheckedCommand { get; }

		private bool? CalculateIsChecked()
		{
			if (_options.All(option => option.Value))
				return true;
			if (_options.All(option => !option.Value))
				return false;
			return null;
		}

		private void Toggle()
		{
			var newValue = IsChecked != true;
			foreach (var option in _options)
				option.Value = newValue;
		}

		public void Dispose()
		{
			foreach (var option in _options)
				option.ValueChanged -= _isCheckedField.Refresh;
			foreach (var item in Items)
				item.Dispose();
			foreach (var option in _options)
				option.Dispose();
			ToggleIsCheckedCommand.Dispose();
		}
	}
}
