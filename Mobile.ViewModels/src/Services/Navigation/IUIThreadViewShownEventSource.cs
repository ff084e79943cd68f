/*
 * Lets code raise ViewShown through RaiseEvent, and lets listeners subscribe to it.
 */
using System;

namespace Mobile.ViewModels.Services.Navigation
{
	public interface IUIThreadViewShownEventSource
	{
		event Action ViewShown;

		void RaiseEvent();
	}
}
