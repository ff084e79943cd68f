/*
 * UI-thread back stack held in a UIThreadCollection; IsInitialized and the Initialized event
 * report readiness.
 */
using Mobile.ViewModels.Instrumentation.Collections;
using System;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public interface IUIThreadBackStack
	{
		bool IsInitialized { get; }
		UIThreadCollection<IBackStackItem> BackStack { get; }
		
		event Action Initialized;
	}
}
