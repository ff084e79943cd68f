/*
 * Builds back-stack items either from a view model type plus its parameter, or by wrapping an
 * existing view model instance.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IBackStackItemFactory
	{
		IBackStackItem Create(Type viewModelType, object viewModelParameter);
		IBackStackItem Create(INavigatableViewModel viewModel);
	}
}
