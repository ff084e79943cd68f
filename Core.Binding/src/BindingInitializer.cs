/*
 * Registers an adapter in the binding layer's static service store that forwards UI-thread
 * requests to the application's dispatcher. Calling Initialize again replaces the earlier adapter.
 */
using System;
using System.Threading;
using Core.Binding.Core;
using Core.Binding.IoC;
using Core.Container.Attributes;
using Core.Tools.Threading;

namespace Core.Binding
{
    /// <summary>
    /// Run once at start-up, before the first view model raises a change: gives the binding layer the
    /// application's UI thread dispatcher.
    /// </summary>
    [Export(InstanceKind.Singleton, typeof(BindingInitializer))]
    public class BindingInitializer
    {
        private readonly IUIThreadDispatcher _uiThreadDispatcher;

        public BindingInitializer(IUIThreadDispatcher uiThreadDispatcher)
        {
            _uiThreadDispatcher = uiThreadDispatcher;
        }

        public void Initialize()
        {
            Mvx.RegisterSingleton<IMvxUIThreadDispatcher>(new UIThreadDispatcher(_uiThreadDispatcher));
        }

        private sealed class UIThreadDispatcher : IMvxUIThreadDispatcher
        {
            private readonly IUIThreadDispatcher _dispatcher;

            public UIThreadDispatcher(IUIThreadDispatcher dispatcher)
            {
                _dispatcher = dispatcher;
            }

            /// <summary>
            /// The action and its argument are wrapped into one closure and handed to the
            /// dispatcher with middle priority and no cancellation token, so a request cannot be
            /// withdrawn once made.
            /// </summary>
            public void RequestUIThreadAction<T>(Action<T> action, T argument)
            {
                _dispatcher.TryExecuteSyncOrSchedule(() => action(argument), DispatcherPriority.Middle, CancellationToken.None);
            }
        }
    }
}
