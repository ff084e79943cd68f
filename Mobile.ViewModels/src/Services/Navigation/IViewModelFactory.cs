/*
 * Creates a navigatable view model from its Type alone, with no parameter.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IViewModelFactory
	{
		INavigatableViewModel Create(Type viewModelType);
	}
}
