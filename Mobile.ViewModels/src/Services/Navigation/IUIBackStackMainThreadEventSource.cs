/*
 * Lets code raise, and subscribe to, a notification after the UI back stack changes.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
	// DO NOT USE
	[Obsolete("Please, try to avoid endless navigation loops")]
	public interface IUIBackStackMainThreadEventSource
	{
		event Action AfterUIBackStackChanged;
		
		void RaiseAfterUIBackStackChanged();
	}
}
