/*
 * Registers a process-wide statistics logger for the UI thread dispatcher; all counting and
 * periodic logging comes from ThreadDispatcherEventsLogCounter, fed by IUIThreadDispatcherEvents.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Timers;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.Infrastructure.Threading.Monitoring
{
	[Export(typeof(UIThreadDispatcherEventsLogCounter), InstanceKind.Process)]
	public class UIThreadDispatcherEventsLogCounter : ThreadDispatcherEventsLogCounter
	{
		public UIThreadDispatcherEventsLogCounter(
			IActiveStateMainThreadTimerFactory timerFactory,
			IUIThreadDispatcherEvents threadDispatcherEvents) : base(timerFactory, threadDispatcherEvents)
		{
		}
	}
}
