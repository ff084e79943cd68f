/*
 * Extends the wrapping 32-bit tick count into a 64-bit count that keeps increasing. Each read adds
 * the elapsed delta since the previous read, corrected for one wrap. Only gaps shorter than a full
 * 2^32 ms cycle between reads are counted correctly.
 */
using Core.Container.Attributes;
using Core.Tools.Time.Ticks;


namespace Core.Tools.Implementation.Time.Tics
{
	[Export(
		InstanceKind.Singleton,
		typeof(ILongTickProvider))]
	public class LongTickProvider : ILongTickProvider
	{
		#region Constants

		/// <summary>
		/// 2^32, the number of distinct int values, which is the size of one wrap of the tick
		/// count.
		/// </summary>
		private const long IntRange = (long)int.MaxValue - int.MinValue + 1;

		#endregion


		#region Fields

		private readonly IIntTickProvider _intTickProvider;

		private long _longTickCount;
		private int _previousIntTickCount;

		#endregion


		#region .ctor

		public LongTickProvider(IIntTickProvider intTickProvider)
		{
			_intTickProvider = intTickProvider;

			var tickCount = intTickProvider.MillisecondsCount;
			_previousIntTickCount = tickCount;
			// Starting from 0 turns a negative initial tick count into tickCount + 2^32, so the
			// long count always starts non-negative.
			_longTickCount = CalculateDelta(tickCount, 0);
		}


		#endregion


		#region Properties implementation of ILongTickProvider

		public long MillisecondsCount
		{
			get
			{
				var currentIntTickCount = _intTickProvider.MillisecondsCount;

				// Checked arithmetic throws OverflowException instead of letting the long count
				// wrap around.
				checked
				{
					_longTickCount += CalculateDelta(currentIntTickCount, _previousIntTickCount);
				}

				_previousIntTickCount = currentIntTickCount;

				return _longTickCount;
			}
		}

		private static long CalculateDelta(int currentTickCount, int previousTickCount)
		{
			var delta = (long)currentTickCount - (long)previousTickCount;

			// Example: previous 2147483000, current -2147483000; the raw delta is -4294966000, and
			// adding 4294967296 gives 1296 ms.
			if (currentTickCount < previousTickCount)
			{
				delta += IntRange;
			}

			return delta;
		}

		#endregion
	}
}
