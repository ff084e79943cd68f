/*
 * Creates tick-bar aggregators, refusing the single-tick period and otherwise passing the period
 * and optional live bar to a new TickBarAggregator.
 */
using System;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.ChartFrames;
using Mobile.Domain.TickCharts;
using Mobile.Domain.TrendBars;

namespace Mobile.Infrastructure.Server.ChartSource.TickBars
{
	/// <summary>
	/// The factory holds no state, so one shared instance serves every caller.
	/// </summary>
	[Export(InstanceKind.Singleton, typeof (ITickBarAggregatorFactory))]
	public class TickBarAggregatorFactory : ITickBarAggregatorFactory
	{
		public ITickBarAggregator Create(TickFramePeriod tickFramePeriod, TrendBar? initialLiveTickBar)
		{
			if (tickFramePeriod.Value == TickBarVolume.Ticks1)
			{
				throw new NotSupportedException();
			}
			return new TickBarAggregator(tickFramePeriod, initialLiveTickBar);
		}
	}
}
