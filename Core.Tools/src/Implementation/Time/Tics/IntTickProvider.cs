/*
 * Reports Environment.TickCount, the milliseconds since system start, which wraps from
 * int.MaxValue to int.MinValue after about 24.9 days.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Time.Ticks;


namespace Core.Tools.Implementation.Time.Tics
{
	[Export(
		InstanceKind.Singleton,
		typeof(IIntTickProvider))]
	public class IntTickProvider : IIntTickProvider
	{
		#region Properties implementation of ITickProvider

		public int MillisecondsCount
		{
			get { return Environment.TickCount; }
		}


		#endregion
	}
}
