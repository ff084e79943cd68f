/*
 * Registers a process-wide statistics logger for the main thread dispatcher; all counting and
 * periodic logging comes from ThreadDispatcherEventsLogCounter, fed by
 * IMainThreadDispatcherEvents.
 */
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Core.Tools.Threading;
using Mobile.Domain.Timers;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.Infrastructure.Threading.Monitoring
{
	[Export(typeof(MainThreadDispatcherEventsLogCounter), InstanceKind.Process)]
	public class MainThreadDispatcherEventsLogCounter : ThreadDispatcherEventsLogCounter
	{
		public MainThreadDispatcherEventsLogCounter(
			IActiveStateMainThreadTimerFactory timerFactory,
			IMainThreadDispatcherEvents threadDispatcherEvents) : base(timerFactory, threadDispatcherEvents)
		{
		}
	}
}
