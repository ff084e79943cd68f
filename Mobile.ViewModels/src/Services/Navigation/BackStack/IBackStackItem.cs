/*
 * One disposable back-stack entry holding an Id, the view model type, the view model, and a
 * ViewModelCreated event.
 */
using Mobile.ViewModels.Base;
using System;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IBackStackItem : IDisposable
	{
		string Id { get; }
		INavigatableViewModel ViewModel { get; }
		Type ViewModelType { get; }

		event Action ViewModelCreated;
	}
}
