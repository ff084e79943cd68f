/*
 * Trading mode setting for one asset class: its name, the allowed modes as list options, the
 * selected option and a command to choose a value. Both the selection and the command have
 * setters, and the view model is disposable.
 */
using Mobile.ViewModels.Controls.ListOption;
using Mobile.ViewModels.Services.AssetClass;
using Core.Binding.Core;
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
	public interface IAssetClassSettingsViewModel : IDisposable
	{
		string Name { get; }
		IListOptionViewModelWithValue<AssetClassTradingMode> SelectedTradingOption { get; set; }
		IMobileCommand SelectValueCommand { get; set; }
		IReadOnlyCollection<IListOptionViewModelWithValue<AssetClassTradingMode>> AllowedTradingModes { get; }
	}
}
