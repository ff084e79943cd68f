/*
 * Holds the current tab view model for the UI thread, settable, with a change event.
 */
using Mobile.ViewModels.Base.Tabs;
using System;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IUIThreadTopViewModelService
	{
		ITabViewModel UIThreadCurrentTabViewModel { get; set; }
		event Action UIThreadCurrentTabViewModelChanged;
	}
}
