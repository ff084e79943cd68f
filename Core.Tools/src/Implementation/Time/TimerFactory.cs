/*
 * Creates ThreadingTimer instances for callers that ask for ITimerFactory, passing the callback,
 * delay and period on unchanged.
 */
using System.Threading;
using Core.Container.Attributes;
using Core.Tools.Time;


namespace Core.Tools.Implementation.Time
{
	/// <summary>
	/// Registered as a singleton under both the interface and the concrete type.
	/// </summary>
	[Export(
		InstanceKind.Singleton,
		typeof(ITimerFactory),
		typeof(TimerFactory))]
	public class TimerFactory : ITimerFactory
	{
		#region Methods implementation of ITimerFactory

		/// <summary>
		/// Builds a one-shot timer, because the period is Timeout.Infinite.
		/// </summary>
		public IThreadingTimer CreateThreadingTimer(global::System.Action callback, int delay)
		{
			return new ThreadingTimer(callback, delay, Timeout.Infinite);
		}

		public IThreadingTimer CreateThreadingTimer(global::System.Action callback, int delay, int period)
		{
			// Delay and period are not checked here.
			return new ThreadingTimer(callback, delay, period);
		}

		#endregion
	}
}
