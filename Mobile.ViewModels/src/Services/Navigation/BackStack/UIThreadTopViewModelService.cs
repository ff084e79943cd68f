/*
 * Holds the current tab view model as seen on the UI thread. TopViewModelService assigns it
 * through the UI dispatcher, and the reference comparison keeps repeated assignments of the same
 * tab from raising the changed event.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.ViewModels.Base.Tabs;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	[Export(typeof(IUIThreadTopViewModelService))]
	public sealed class UIThreadTopViewModelService : IUIThreadTopViewModelService
	{
		private ITabViewModel _uiThreadCurrentTabViewModel;

		public ITabViewModel UIThreadCurrentTabViewModel
		{
			get => _uiThreadCurrentTabViewModel;
			set
			{
				if (_uiThreadCurrentTabViewModel == value) return;

				_uiThreadCurrentTabViewModel = value;

				UIThreadCurrentTabViewModelChanged.Raise();
			}
		}

		public event Action UIThreadCurrentTabViewModelChanged;
	}
}
