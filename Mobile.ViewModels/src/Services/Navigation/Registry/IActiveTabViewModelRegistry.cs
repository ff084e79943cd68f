/*
 * Two-way map between registered tab view models and string keys: register or unregister a tab,
 * and look up a key or a tab in Try form.
 */
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Services.Navigation.Registry
{
	public interface IActiveTabViewModelRegistry
	{
		void Register(ITabViewModel viewModel);
		bool TryGetKey(ITabViewModel viewModel, out string key);
		bool TryGetViewModel(string key, out ITabViewModel viewModel);
		void Unregister(ITabViewModel viewModel);
	}
}
