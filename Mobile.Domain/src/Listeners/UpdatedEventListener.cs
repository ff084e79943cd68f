/*
 * Adapts a delegate to IUpdatedEventListener: each OnUpdated call invokes the given action.
 */
using System;

namespace Mobile.Domain.Listeners
{
	public class UpdatedEventListener : IUpdatedEventListener
	{
		private readonly Action _action;

		public UpdatedEventListener(Action action)
		{
			_action = action;
		}

		public void OnUpdated() => _action.Invoke();
	}
}
