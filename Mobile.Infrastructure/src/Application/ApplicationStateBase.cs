/*
 * Holds an on/off active flag whose real changes raise Activated or Deactivated, and exposes
 * Activation as a task that completes when the state becomes active.
 */
using System;
using System.Threading.Tasks;
using Core.Tools.Extensions;

namespace Mobile.Infrastructure.Application
{
	public abstract class ApplicationStateBase : IApplicationState
	{
		private bool _isActive;

		public bool IsActive
		{
			get => _isActive;

			protected set
			{
				if (_isActive == value)
				{
					return;
				}

				_isActive = value;
				if (_isActive)
				{
					_activationTaskCompletionSource.SetResult(null);
					Activated.Raise();
				}
				else
				{
					// A completed source cannot be set again, so each deactivation swaps in a
					// fresh pending one for the next activation.
					_activationTaskCompletionSource = new TaskCompletionSource<object>();
					Deactivated.Raise();
				}
			}
		}

		public event Action Activated;
		public event Action Deactivated;

		private TaskCompletionSource<object> _activationTaskCompletionSource = new TaskCompletionSource<object>();
		public Task Activation => _activationTaskCompletionSource.Task;
	}
}
