/*
 * Public navigation: push a view model by instance or by type and parameter, replace the back
 * stack from a configuration or a single type, and close a view model. BeforeNavigate and
 * NavigationEnded let listeners react around navigation.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface INavigationService
	{
		void Push(INavigatableViewModel viewModelInstance);
		void Push(Type viewModelType, object parameter = null);
		void SetBackStack(IBackStackConfiguration backStackConfiguration);
		void SetBackStack(Type viewModelType, object parameter = null);
		void TryDisposeAndClose(INavigatableViewModel viewModel);
		bool CanCloseWithoutKillApp();
		event Action BeforeNavigate;
		event Action NavigationEnded;
	}
}
