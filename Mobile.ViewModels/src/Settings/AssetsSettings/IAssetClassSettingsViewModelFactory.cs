/*
 * Creates the settings view model for one asset class, given an assets settings memento.
 */
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Persistence.Mementoes;

namespace Mobile.ViewModels.Settings.AssetsSettings
{
	public interface IAssetClassSettingsViewModelFactory
	{
		IAssetClassSettingsViewModel Create(IAssetClass assetClass, AssetsSettingsMemento assetsSettingsMemento);
	}
}
