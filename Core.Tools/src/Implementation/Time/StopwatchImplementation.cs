using System;
using System.Diagnostics;
using Core.Tools.Time;


namespace Core.Tools.Implementation.Time
{
	/// <summary>
	/// Wraps a Stopwatch and keeps its own IsStarted flag, set by Start, Restart and Stop, so
	/// callers can query the running state through IStopwatch.
	/// </summary>
	public sealed class StopwatchImplementation : IStopwatch
	{
		#region Fields

		private readonly Stopwatch _stopWatch;

		#endregion


		#region .ctor

		public StopwatchImplementation()
		{
			_stopWatch = new Stopwatch();
			// A new Stopwatch is not running, so the flag starts false to match it.
			IsStarted = false;
		}

		#endregion


		#region Properties implementation of IStopwatch

		/// <summary>
		/// Gets the total time measured by the current instance.
		/// </summary>
		public TimeSpan Elapsed
		{
			get { return _stopWatch.Elapsed; }
		}

		/// <summary>
		/// Mirrors the running state only as far as it is changed through this wrapper.
		/// </summary>
		public bool IsStarted { get; private set; }

		#endregion


		#region Methods implementation of IStopwatch

		/// <summary>
		/// Starts, or resumes, measuring elapsed time for an interval.
		/// </summary>
		public void Start()
		{
			IsStarted = true;
			_stopWatch.Start();
		}

		/// <summary>
		/// Unlike Start, this resets the elapsed time to zero before running again.
		/// </summary>
		public void Restart()
		{
			IsStarted = true;
			_stopWatch.Restart();
		}

		/// <summary>
		/// Stops measuring elapsed time for an interval.
		/// </summary>
		public void Stop()
		{
			IsStarted = false;
			_stopWatch.Stop();		
		}

		#endregion
	}
}
