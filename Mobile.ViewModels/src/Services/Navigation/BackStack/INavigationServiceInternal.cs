/*
 * Internal navigation surface: push by instance or by type, replace the back stack, close a view
 * model, check whether closing keeps the app alive, and raise BeforeNavigate.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface INavigationServiceInternal
	{
		void Push(INavigatableViewModel viewModelInstance);
		void Push(Type viewModelType, object parameter = null);
		void SetBackStack(IBackStackConfiguration backStackConfiguration);
		void SetBackStack(Type viewModelType, object parameter = null);
		void TryDisposeAndClose(INavigatableViewModel viewModel);
		event Action BeforeNavigate;
		bool CanCloseWithoutKillApp();
	}
}
