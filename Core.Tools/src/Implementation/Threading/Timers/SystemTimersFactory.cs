/*
 * Creates ISystemTimer instances backed by SystemTimerWrapper.
 */
using System;


namespace Core.Tools.Implementation.Threading.Timers
{
	public sealed class SystemTimersFactory : ISystemTimersFactory
	{
		#region Implementation of ISystemTimersFactory

		public ISystemTimer Create(Action callback, int dueTime, int period)
		{
			return new SystemTimerWrapper(callback, dueTime, period);
		}

		#endregion
	}
}
