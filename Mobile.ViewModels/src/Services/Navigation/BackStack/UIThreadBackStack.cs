/*
 * Builds a UI-thread view of the main-thread back stack in two dispatched steps. On the main
 * thread, it resolves the lazy main back stack and wraps its collection with AsUIThreadCollection.
 * On the UI thread, it then sets IsInitialized and raises Initialized. BackStack stays null until
 * the first step runs, so readers need IsInitialized or the Initialized event before using it.
 */
using System;
using System.Threading;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.ViewModels.Instrumentation.Collections;

namespace Mobile.ViewModels.Services.Navigation.BackStack
{
	public class UIThreadBackStack : IUIThreadBackStack
	{
		private readonly CancellationToken _cancellationToken;
		private readonly CancellationTokenSource _cancellationTokenSource;
		private readonly Lazy<IMainThreadBackStack> _mainThreadBackStack;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		public bool IsInitialized { get; private set; }

		public UIThreadCollection<IBackStackItem> BackStack { get; private set; }

		public UIThreadBackStack(IMainThreadDispatcher mainThreadDispatcher,
		                         IUIThreadDispatcher uiThreadDispatcher,
		                         Lazy<IMainThreadBackStack> mainThreadBackStack)
		{
			_uiThreadDispatcher = uiThreadDispatcher;
			_mainThreadBackStack = mainThreadBackStack;

			_cancellationTokenSource = new CancellationTokenSource();
			_cancellationToken = _cancellationTokenSource.Token;

			mainThreadDispatcher.ExecuteAsync(InitializeInMainThread, cancellationToken: _cancellationToken);
		}

		public event Action Initialized;

		private void InitializeInMainThread()
		{
			BackStack = _mainThreadBackStack.Value.BackStack.AsUIThreadCollection();

			_uiThreadDispatcher.ExecuteAsync(MarkAsInitialized, cancellationToken: _cancellationToken);
		}

		private void MarkAsInitialized()
		{
			IsInitialized = true;
			Initialized.Raise();
		}

		/// <summary>
		/// Cancels the token passed to both dispatched steps, so a step that is still queued can be
		/// skipped by the dispatcher.
		/// </summary>
		public void Dispose() => _cancellationTokenSource.CancelAndDispose();
	}
}
