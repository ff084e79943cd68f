/*
 * Generates a unique string key from a view model type.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation.Registry
{
	public interface IViewModelUniqueKeyGenerator
	{
		string Generate(Type viewModelType);
	}
}
