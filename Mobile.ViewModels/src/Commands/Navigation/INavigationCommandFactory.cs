/*
 * Creates navigation commands either from an execute delegate or from a view model type with an
 * optional parameter, each form with or without a can-execute delegate.
 */
using System;

namespace Mobile.ViewModels.Commands.Navigation
{
	public interface INavigationCommandFactory
	{
		INavigationCommand Create(Action execute, Func<bool> canExecute);
		INavigationCommand Create(Action execute);
		INavigationCommand Create(Type viewModelType, object parameter = null);
		INavigationCommand Create(Type viewModelType, Func<bool> canExecute, object parameter = null);
	}
}
